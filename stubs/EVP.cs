// A plain stand-in for the EVP vehicle package, which can't be had here: the fields that src/ sets
// and reads, with no camera or vehicle physics behind them.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        [System.Serializable]
        public class SmoothFollowSettings
        {
            public float distance;
            public float height;
            public float viewHeightRatio;
        }
    }

    public class VehicleController : MonoBehaviour
    {
        public float steerInput;
    }
}
