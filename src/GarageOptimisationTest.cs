/*
 * Turns a car in the garage into a still display model when it starts. It finds the four tire
 * transforms under this object by name, takes each tire's first child as its brake, and puts both
 * on layer 2. It then disables the car's sound, controller, dynamics, drivetrain and wheel
 * components and each tire's parent Wheel. Finally it marks tires and brakes static, batches them,
 * and destroys the Rigidbody.
 */
using UnityEngine;

public class GarageOptimisationTest : MonoBehaviour
{
    GameObject CarGO;

    GameObject[] WheelsGO;
    GameObject[] BrakesGO;

    /// <summary>
    /// Each suffix is appended to "Tire" to form the searched names, such as "TireFL", in the order
    /// front-left, front-right, rear-left, rear-right.
    /// </summary>
    string[] WheelsString = new string[4] { "FL", "FR", "RL", "RR" };

    // Use this for initialization
    void Start()
    {
        CarGO = gameObject;

        WheelsGO = new GameObject[4];
        BrakesGO = new GameObject[4];

        for (int i = 0; i < 4; i++)
        {
            WheelsGO[i] = RecursiveFindTransform("Tire" + WheelsString[i]).gameObject;
            // The brake is taken as the tire's first child, so each tire needs at least one child.
            BrakesGO[i] = WheelsGO[i].transform.GetChild(0).gameObject;

            WheelsGO[i].layer = 2;
            BrakesGO[i].layer = 2;
        }

        // The method is called with false, so every component it touches is switched off here.
        DisabledUnityCarPhysics(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Отключает встроенную физику юнити
    void DisabledUnityCarPhysics(bool _enable)
    {
        CarController car_controller = CarGO.GetComponent<AxisCarController>();
        // A controller value other than 0 selects the MobileCarController; otherwise the
        // AxisCarController is used, and both are handled through the CarController base.
        if (CarGO.GetComponent<CarDynamics>().controller != 0) car_controller = CarGO.GetComponent<MobileCarController>();
        CarGO.GetComponent<SoundController>().enabled = _enable;
        car_controller.enabled = _enable;
        CarGO.GetComponent<CarDynamics>().enabled = _enable;
        CarGO.GetComponent<Drivetrain>().enabled = _enable;
        CarGO.GetComponent<Wheels>().enabled = _enable;

        for (int i = 0; i < 4; i++)
        {
            // The Wheel component sits on the tire's parent, not on the tire object itself.
            WheelsGO[i].transform.parent.GetComponent<Wheel>().enabled = _enable;

            //Для сообщения, что они статические
            WheelsGO[i].isStatic = true;
            BrakesGO[i].isStatic = true;
        }

        // Each call passes a new empty GameObject as the root of the batch, so every call adds one
        // object to the scene.
        StaticBatchingUtility.Combine(WheelsGO, new GameObject());
        StaticBatchingUtility.Combine(BrakesGO, new GameObject());

        //Останавливаем физику если они не нужны
        Destroy(CarGO.GetComponent<Rigidbody>());
    }

    Transform RecursiveFindTransform(string name)
    {
        return RecursiveFindTransform(name, CarGO.transform);
    }

    /// <summary>
    /// Depth-first search by exact name that returns the first match. When nothing is found it
    /// returns ParentTransform itself, which the recursive step uses as its "not found" signal, so
    /// a top-level miss returns the car's own transform.
    /// </summary>
    Transform RecursiveFindTransform(string name, Transform ParentTransform)
    {
        int ChildCount = ParentTransform.GetChildCount();

        for (int i = 0; i < ChildCount; i++)
        {
            Transform Child = ParentTransform.GetChild(i);
            if (Child.name == name) return Child;
            else
                if (Child.GetChildCount() != 0)
                {
                    Transform ChildCheck = RecursiveFindTransform(name, Child);
                    if (ChildCheck != Child)
                        return ChildCheck;
                }
        }
        return ParentTransform;
    }
}
