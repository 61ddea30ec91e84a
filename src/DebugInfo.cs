/*
 * Each frame, writes the steering wheel's input value, angle and pressed state into a UI text for
 * on-screen debugging.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugInfo : MonoBehaviour
{
    public Text debugText;
    public SteeringWheel steeringWheelController;

    void Update()
    {
        debugText.text = "Input value: "+steeringWheelController.GetInput()+" Angle value: "+steeringWheelController.GetAngle()+" Pressed: "+steeringWheelController.isPressed();
    }
}
