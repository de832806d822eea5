using UnityEngine;

// A basket's component; GameController switches it off to stop a moving basket.
public class Platform : MonoBehaviour
{
}
