// Stand-in for the Unity player's LargeBoard scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public static void LargeBoard()
        {
            Begin();
        }
    }
}
