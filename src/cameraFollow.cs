/*
 * Keeps the camera at a fixed horizontal gap from the object tagged bikeBody. Once shakeCamera is
 * set, it jitters the camera sideways, then after a second restores the last followed position and
 * stops following.
 */
using UnityEngine;
using System.Collections;

public class cameraFollow : MonoBehaviour
{

    public GameObject bikePos;

    public float xDistance;

    public bool shakeCamera;
    public bool cameraActive;

    public Vector3 originalPos;
    // Use this for initialization
    void Start()
    {
        bikePos = GameObject.FindGameObjectWithTag("bikeBody");
        // The gap is measured once, so the camera keeps whatever horizontal spacing the scene
        // starts with.
        xDistance = transform.position.x - bikePos.transform.position.x;
        shakeCamera = false;
        cameraActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (cameraActive)
        {
            if (shakeCamera)
            {
                transform.position = new Vector3(transform.position.x + Random.insideUnitSphere.x * (Time.deltaTime * 2), transform.position.y, transform.position.z);

                // A new coroutine starts on every shaking frame, and each one waits a second
                // before ending the shake and disabling following.
                StartCoroutine(stopShake());
            }
            else
            {

                // z is pinned at -4 and y is left alone; originalPos records this spot so the
                // shake can return to it.
                transform.position = new Vector3(bikePos.transform.position.x + xDistance, transform.position.y, -4f);
                originalPos = new Vector3(bikePos.transform.position.x + xDistance, transform.position.y, -4f);
            }
        }
    }


    IEnumerator stopShake()
    {
        yield return new WaitForSeconds(1);
        shakeCamera = false;
        transform.position = originalPos;
        cameraActive = false;
    }

}
