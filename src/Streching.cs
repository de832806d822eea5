/*
 * Grows the object's Y scale toward 1 while Player.havetra is set and shrinks it toward about
 * 0.903 otherwise. It disables itself once Player.disableThis is set, and Start clears both shared
 * flags.
 */
using UnityEngine;

public class Streching : MonoBehaviour
{

    bool isDragging = false;

    void Start()
    {
        Player.disableThis = false;
        Player.havetra = false;
    }
    void OnMouseDown()
    {
        isDragging = true;
    }
    void Update()
    {
        if (Player.havetra)
        {
            if (transform.localScale.y < 1)
                gameObject.transform.localScale += new Vector3(0f, 0.015f, 0f);
        }
        else
        {
            if (transform.localScale.y > 0.9031947f)
                gameObject.transform.localScale -= new Vector3(0f, 0.018f, 0f);
            Player.havetra = false;
        }
        if (Player.disableThis)
        {
            enabled = false;
        }
    }
}
