/*
 * Swaps a still propeller for a blurred one while the engine runs with positive RPM, and spins
 * both so their angles match when it stops.
 */
using UnityEngine;

public class Plane : MonoBehaviour
{
    public GameObject prop;
    public GameObject propBlured;
    public bool engineOn = true;
    public float engineRPM = 1000;

    // Update is called once per frame
    void Update()
    {
        if (engineOn && engineRPM > 0)
        {
            prop.SetActive(false);
            propBlured.SetActive(true);
            // Each frame turns engineRPM times the frame time in degrees: 1000 at 0.02 s gives 20.
            // The hidden prop turns as well.
            prop.transform.Rotate(engineRPM * Time.deltaTime, 0, 0);
            propBlured.transform.Rotate(engineRPM * Time.deltaTime, 0, 0);
        }
        else
        {
            prop.SetActive(true);
            propBlured.SetActive(false);
        }
    }

    public Plane() { }
    protected internal Plane(System.UIntPtr ptr) : base(ptr) { }
    protected internal unsafe Plane(System.UIntPtr ptr, long* args) : this() { }
}
