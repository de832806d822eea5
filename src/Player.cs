using UnityEngine;

public class Player : MonoBehaviour
{
    // Set by the ball in the full game: havetra stretches it back, disableThis stops the squash.
    public static bool disableThis;
    public static bool havetra;
}
