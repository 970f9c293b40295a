// Stands in for the car-camera asset's camera script: it only holds the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
