/*
 * Each frame, moves this life bar to follow a binja's screen position as projected by the UI
 * camera.
 */
using UnityEngine;

public class BinjaLifeBarControl : MonoBehaviour {

    public Transform binjaTransform;

    private Camera uiCamera;

    public void Update () {

        uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();

        Vector2 tmpPosition = uiCamera.WorldToScreenPoint(binjaTransform.position);

        // Screen pixels are scaled by a fixed factor before use.
        tmpPosition *= 0.001302083f;

        transform.position = new Vector3(tmpPosition.x, tmpPosition.y, 0);

    }
}
