/*
 * Reports whether a transform's position falls on screen for a camera, and turns this GameObject
 * on or off to match. The check needs x strictly between 0 and Screen.width, y strictly between 0
 * and Screen.height, and a depth of zero or more, meaning in front of the camera. A point exactly
 * on a screen edge counts as outside.
 */
using UnityEngine;

public class UI : MonoBehaviour
{

    Camera camera1;

    void Start()
    {
        // The camera is looked up once, by the MainCamera tag. IsObjectInCamreaView1 uses it,
        // while the other method takes its camera as an argument.
        camera1 = GameObject.FindWithTag("MainCamera").camera;
    }

    void Update()
    {
    }

    public bool IsObjectInCamreaView1(Transform obj)
    {
        bool isvisable = false;
        Vector3 uiScreenPos1 = camera1.WorldToScreenPoint(obj.position);
        Vector3 uiScreenPos = camera1.WorldToScreenPoint(obj.position);
        if (uiScreenPos.x > 0 && uiScreenPos.x < Screen.width && uiScreenPos.y > 0 && uiScreenPos.y < Screen.height && uiScreenPos1.z >= 0)
        {
            gameObject.SetActive(true);
            isvisable = true;


        }
        else
        {
            gameObject.SetActive(false);
            isvisable = false;
        }
        return isvisable;
    }
    public bool IsObjectInCamreaView(Camera camera, Transform obj)
    {
        bool isvisable=false;
        Vector3 uiScreenPos1 = camera.WorldToScreenPoint(obj.position);
        Vector3 uiScreenPos = camera.WorldToScreenPoint(obj.position);
        if (uiScreenPos.x > 0 && uiScreenPos.x < Screen.width && uiScreenPos.y > 0 && uiScreenPos.y < Screen.height && uiScreenPos1.z >= 0)
        {
            gameObject.SetActive(true);
            isvisable = true;


        }
        else
        {
            gameObject.SetActive(false);
            isvisable = false;
        }
        return isvisable;
    }
}
