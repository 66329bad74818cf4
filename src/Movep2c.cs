/*
 * When the scene starts, Start calls P1Park to place this object at the assigned Firstparking
 * transform's position.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Movep2c : MonoBehaviour
{
    public static Movep2c instance;
    public float speed;
    public Transform Firstparking;
    public Transform enemyParkinglocation;
    public string PlayerTargetCheck;          //store the check to verify up on arrival
    private string currentPlayerTargetCheck;
    private GameObject checkMovingOrnot;
    public bool systemSpin;

    /// <summary>
    /// One value shared by all instances of this class. MenuCtrl and TogglePanelButton reset it to
    /// 0 before loading a scene, because statics keep their values across loads.
    /// </summary>
    public static int CurrentCheckBox = 0;

    void Start()
    {
        P1Park(Firstparking);
    }

    public void P1Park(Transform firstpark)
    {

        // Firstparking must be assigned; if it is null, reading its position throws in Start.
        Vector3 parkingLocation = firstpark.position;                                 //Store Parking location.
        transform.position = parkingLocation;

        Vector3 current = this.transform.position;


        if (Vector3.Distance(current, parkingLocation) > 0.2f)
        {
            Vector3 moveDirection = parkingLocation - current;
            moveDirection.Normalize();
            transform.Translate(moveDirection.x * speed * Time.deltaTime, moveDirection.y * speed * Time.deltaTime, moveDirection.z * speed * Time.deltaTime, Space.World);
        }
    }
}
