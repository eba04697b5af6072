// Stand-in for the Pixelation image effect on a scene's camera: whether it is on, and its block
// count. It draws nothing.
using UnityEngine;

namespace Assets.Pixelation.Scripts
{
    public class Pixelation : MonoBehaviour
    {
        public float BlockCount = 512f;
    }
}
