/*
 * Moves a car along a chain of WayPoint links by projecting its forward step onto the current
 * segment, then advancing to next once past the segment's end; the wheels spin in proportion to
 * speed.
 */
using UnityEngine;

public class CarAI : MonoBehaviour {
    [HideInInspector]
    public bool canMove = true;

    public GameObject way;

    public float speed;

    public WayPoint currWayPoint;

    public Transform[] wheels;

    public float height;

    public bool wheelReverse = false;

    void Start () {
        transform.position = currWayPoint.GetPosition(0) + new Vector3(0, height, 0);
        transform.rotation = currWayPoint.GetRotation(0);
	}
	
	void Update () {
        if (canMove == false) {
            return;
        }

        Vector3 currPos = transform.position;

        Vector3 pos0 = currWayPoint.transform.position;
        Vector3 pos1 = currWayPoint.next.transform.position;

        Vector3 nextPos = currPos + transform.forward * speed * Time.deltaTime;

        // Segment progress is the distance from the segment start over the segment length, so 12
        // units along a 10-unit segment gives 1.2.
        float dist = (nextPos - pos0).magnitude / (pos1 - pos0).magnitude;

        nextPos = currWayPoint.GetPosition(dist);
        nextPos.y = transform.position.y;

        transform.position = nextPos;
        transform.rotation = currWayPoint.GetRotation(dist);

        // Past the end of the segment the car moves to the next waypoint; next must be set on
        // every waypoint it reaches, because it is read every frame.
        if (dist > 1) {
            currWayPoint = currWayPoint.next;
        }

        for (int i = 0; i < wheels.Length; i++) {
            if (wheelReverse == false) {
                wheels[i].Rotate(wheels[i].right, 100 * speed * Time.deltaTime, Space.World);
            } else {
                wheels[i].Rotate(wheels[i].right, -100 * speed * Time.deltaTime, Space.World);
            }
        }
	}
}
