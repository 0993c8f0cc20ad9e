// Stand-in for the waypoint-mover asset's component, which is not rebuilt: being enabled is what
// starts an opponent.
using UnityEngine;

public class hoMove : MonoBehaviour {
}
