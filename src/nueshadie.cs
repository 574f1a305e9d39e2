/*
 * Unity component whose die call hides its GameObject by deactivating it.
 */
using UnityEngine;

public class nueshadie : MonoBehaviour
{
    public void die()
    {
        // Deactivating rather than destroying keeps the object, so it can be reactivated later.
        gameObject.SetActive(false);
    }
}
