/*
 * Drives a thrown ball: it picks its material from the chosen ball model, shows the trial object
 * while Congratulate.index is at least 2, and turns collisions into game state. A bottom-wall hit
 * after a shot resets the multiplier and Congratulate.index and, in play mode 2, calls the life
 * display; entering the point trigger after a shot adds a score. The isShot flag, set by the drag
 * controller on pickup, is cleared by either event, so a shot counts at most once.
 */
using UnityEngine;
using DG.Tweening;
public class Ball : MonoBehaviour 
{
    public Texture[] textrue;
    public Material[] materialPre;
    public bool isShot = false;
    public bool canMove = true;
    public Life life;
    public GameObject camera;
    public GameObject trial;

    private Renderer renderer;
    private Vector3 offset;
    private RaycastHit[] hit;
    private Ray ray;
    private Material material;
    private Vector3 cameraPos;

    void Start()
    {
        renderer = GetComponent<Renderer>();
        material = renderer.material;
        // BallModel is 1-based, so model 1 uses materialPre[0].
        renderer.material = materialPre[PublicData.BallModel-1];
        // The camera rest position used after each shake depends on the scene model; models up to
        // 3 share one.
        if (PublicData.SceneModel <= 3)
        {
            cameraPos = new Vector3(0, -0.25f, -2.1f);
        }
        else
        {
            cameraPos = new Vector3(0, -0.419f, -2.185f);
        }
    }

    private void Update()
    {
        if (Congratulate.index >= 2 && !trial.activeSelf)
        {
            trial.SetActive(true);
        }
        else if (Congratulate.index < 2 && trial.activeSelf)
        {
            trial.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        trial.SetActive(false);
        if (col.transform.CompareTag("BottomWall") && isShot)
        {
            Rultiplier.rultiplier = 2;
            Congratulate.index = 0;
            Congratulate.isHitWall = true;
            isShot = false;
            if(PublicData.PlayModel == 2)
            {
                life.ShowLife(1);
            }
        }

        if (col.transform.CompareTag("BottomWall"))
        {
            SoundManager.go.PlaySound(1);
            // Pushes the ball back toward x = 0 in proportion to its local x; at x = 0.3 the force
            // is -9 along x.
            transform.GetComponent<Rigidbody>().AddForce(new Vector3(transform.localPosition.x * -30, 0, 0));
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("PointTrigger"))
        {
            // The shake ends by setting the camera to cameraPos, so overlapping shakes can't leave
            // it offset.
            camera.transform.DOPunchPosition(new Vector3(0,0.02f,0), 0.5f, 10, 1).OnComplete(() =>
            {
                camera.transform.position = cameraPos;
            });
            SoundManager.go.PlaySound(2);
        }
        if (col.transform.CompareTag("Frame"))
        {
            SoundManager.go.PlaySound(3);
        }
        if (col.transform.CompareTag("PointTrigger") && isShot)
        {
            Congratulate.scoreCount+=1;
            Congratulate.isCongratulate = true;
            isShot = false;
        }
    }
}
