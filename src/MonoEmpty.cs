using UnityEngine;

/// <summary>
/// Component with no behaviour of its own; code that is not a MonoBehaviour adds it to an object
/// to run coroutines there.
/// </summary>
public class MonoEmpty : MonoBehaviour
{
}
