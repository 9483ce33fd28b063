// Stand-in for the Curved World controller (VacuumShaders.CurvedWorld): it only keeps the bend values
// that the game sets; nothing is rendered.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_Controller : MonoBehaviour
    {
        public float _V_CW_Bend_X;
        public float _V_CW_Bend_Y;
    }
}
