/*
 * Access to one loaded custom native template ad: its template id, text and image assets by key,
 * asset names, and click and impression reporting.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  public interface ICustomNativeTemplateClient
  {
    string GetTemplateId();

    byte[] GetImageByteArray(string key);

    List<string> GetAvailableAssetNames();

    string GetText(string key);

    void PerformClick(string assetName);

    void RecordImpression();
  }
}
