/*
 * Update reads the keyboard axes and the mouse's world position each frame, then FixedUpdate moves
 * the rigidbody and turns it to face the mouse.
 */
using UnityEngine;

public class characterScript : MonoBehaviour
{

    public float movespeed = 5f;
    public Rigidbody2D rigidBody;
    public Camera cam;

    Vector2 movement;
    Vector2 mousePos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
    }

    void FixedUpdate() {
        // Keeps diagonal input as fast as straight input.
        movement.Normalize();
        rigidBody.MovePosition(rigidBody.position + movement * movespeed * Time.fixedDeltaTime);

        Vector2 lookDir = mousePos - rigidBody.position;
        // Minus 90 degrees points the body's up axis, not its right, at the mouse.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90f;
        rigidBody.rotation = angle;
    }
}
