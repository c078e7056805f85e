/*
 * Spins this object every frame around three axes at fixed degrees-per-second rates scaled by
 * frame time.
 */
using UnityEngine;


public class RotateFlareHolder : MonoBehaviour
{

    private void Update()
    {
        transform.Rotate(Vector3.down * Time.deltaTime * 60f);
        transform.Rotate(Vector3.left * Time.deltaTime * 30f);
        transform.Rotate(Vector3.back * Time.deltaTime * 12f);
    }
}
