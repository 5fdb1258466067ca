/*
 * Closes the generic Window3DGeneric base over int, adding no members.
 */
using UnityEngine;

namespace SolneVik
{
    public class Window3D : Window3DGeneric<int>
    {
    }
}
