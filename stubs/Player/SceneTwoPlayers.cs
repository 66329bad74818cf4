// Stand-in for the Unity player's TwoPlayers scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public static void TwoPlayers()
        {
            Begin();
        }
    }
}
