// Stand-in for the Unity player's SmallBoardGame scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public static void SmallBoardGame()
        {
            Begin();
        }
    }
}
