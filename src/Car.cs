using UnityEngine;

/// <summary>
/// The car's wheels, limits, engine sound and lights; UI_Game and TestMoveCar drive them.
/// </summary>
public class Car : MonoBehaviour
{
    public WheelCollider wfl, wfr, wbl, wbr; // front and back, left and right
    public float maxSteer;
    public float maxMoto;
    public AudioSource motoSound;
    public MeshRenderer leftLight, rightLight;
    public float carBreakToque;      // resting brake torque
    public float nowCarBreakToque;   // brake torque now; 100 while braking
}
