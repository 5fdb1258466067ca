using UnityEngine;

/// <summary>
/// Component that RLIScript requires beside it on the chapter object; Unity adds it with the script.
/// </summary>
public class Field3D : MonoBehaviour
{
}
