// Stand-in for the KGF map asset's KGFMapSystem, not its code: a script that the game turns on and off.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour { }
