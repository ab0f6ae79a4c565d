// Replacement for the DCurve mesh generator: the root its modules sit under.
using UnityEngine;

namespace DCurve.Generator
{
    public class CurveGenerator : MonoBehaviour
    {
    }
}
