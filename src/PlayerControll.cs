/*
 * Moves the player over a planet by torque. Each physics step, FixedUpdate points global gravity
 * at the planet, applies torque around the PlayerPivitPOint axes from keys or on-screen buttons,
 * limits speed and chooses which of three cameras shows by the player's scale. Update turns
 * touches into the four pressed flags that FixedUpdate reads, and OnGUI draws the matching
 * buttons, a scale readout and a fading image. Hitting an object named energy grows the player's
 * scale, mass, torque and camera distance, and sets EnergyControll.maxBallsCount.
 */
using UnityEngine;

public class PlayerControll : MonoBehaviour {

    [SerializeField]
    private Transform palnetTransform;

    [SerializeField]
    private Transform cameraTr;

    [SerializeField]
    private Camera camera1; [SerializeField]
    private Camera camera2; [SerializeField]
    private Camera camera3;

    private Transform transformMy;
    private Rigidbody rigidbodyMy;
    public Texture2D textureSmile;

    private RaycastHit rayHit;

    void Start()
    {
        transformMy = transform;
        rigidbodyMy = rigidbody;
    }


    private bool leftPressd ;
    private bool upPressd ;
    private bool downPressd;
    private bool rightPressd ;

    /// <summary>
    /// Counts fixed steps; being static, it is shared by all instances and keeps its value across
    /// scene loads in the same run.
    /// </summary>
    public static int ready = 0;
    private bool finishedDraw= false;
    private bool draweImage = false;


    void FixedUpdate()
    {
        ready++;
        // A global setting that every rigidbody in the scene uses; the normalized vector has
        // magnitude 1 and points from this player toward the planet centre.
        Physics.gravity = (palnetTransform.position - transform.position).normalized;


        // Key and touch input combine by OR. The torque axes come from the pivot's frame, so a
        // PlayerPivitPOint must have run Start; otherwise getInstance returns null.
        if (Input.GetKey(KeyCode.W) || upPressd)
            rigidbody.AddTorque(PlayerPivitPOint.getInstance().transform.right * movePower);

        if (Input.GetKey(KeyCode.S) || downPressd )
            rigidbody.AddTorque(-PlayerPivitPOint.getInstance().transform.right * movePower);

        if (Input.GetKey(KeyCode.A) || leftPressd)
            rigidbody.AddTorque(PlayerPivitPOint.getInstance().transform.up * movePower);

        if (Input.GetKey(KeyCode.D) || rightPressd )
            rigidbody.AddTorque(-PlayerPivitPOint.getInstance().transform.up * movePower);

        // The camera with depth 0 renders after those at -1. A scale of 10 gives camera1, 30 gives
        // camera2 and 200 gives camera3.
        if (transformMy.localScale.x > 20)
        {
            if (transformMy.localScale.x > 150)
            {
                camera1.depth = -1;
                camera2.depth = -1;
                camera3.depth = 0;
            }
            else
            {
                camera1.depth = -1;
                camera2.depth = 0;
                camera3.depth = -1;
                
            }
        }
        else
        {
            camera1.depth = 0;
            camera2.depth = -1;
            camera3.depth = -1;
            
        }
        

        // Latched: once the scale passes 98 the image fade starts, and nothing here resets it.
        if (transformMy.localScale.x > 98)
            draweImage = true;

        // Damps rather than clamps: a speed of 10 becomes 7, then 4.9, then 3.43 over three steps,
        // after which it is left alone.
        if (rigidbodyMy.velocity.magnitude > 4)
            rigidbody.velocity *= 0.7f;


        Debug.Log("Vel" + rigidbodyMy.velocity.magnitude);


        if (draweImage && !finishedDraw)
        {
          
            // Alpha falls 0.001 per fixed step, so fading from 1 to 0 takes 1000 steps, about 20 s
            // at a 0.02 s fixed step.
            guiColor.a -= 0.001f;
            if (guiColor.a <= 0)
            {
                finishedDraw = true;
            }
        }
        
    }
    int curentScale = 1;
    int movePower = 5000;
    bool  drawButons = false;
    Color guiColor = new Color(1,1,1,1);
    int globalMultipler  = 1;

    int torcueIncrease = 100;

    float cameraOffsetStep = 0.7f;
    float massScaleFactor = 0.6f;
    float playerScaleFactor = 1.1f;


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
         
            Application.Quit();
          

        }

       // Becomes true on the first Update, so OnGUI draws no buttons before then.
       drawButons = true;

       // The flags are cleared each frame and rebuilt from current touches, so a button counts
       // only while a finger stays on it; FixedUpdate sees whatever the last Update left.
       leftPressd = false;
       upPressd = false;
       downPressd = false;
       rightPressd = false;
            int butonHeigh = 100;
            // Integer division: with a width of 1001 the step is 250, and the right zone covers
            // everything past 750.
            int step = Screen.width / 4;
            foreach(Touch touch in Input.touches)
            {
                Vector2 mpos = touch.position;
                
                // Touch y starts at the bottom, so this is the bottom 100px strip drawn in OnGUI.
                if (mpos.y < butonHeigh)
                {
                    
                    // The comparisons are strict, so a touch exactly on a boundary, such as x
                    // equal to step, sets no flag; the last zone has no upper limit.
                    if (mpos.x > 0 && mpos.x < step)
                         leftPressd = true;
                    else
                        if (mpos.x > step && mpos.x < step * 2)
                            upPressd = true;
                        else
                            if (mpos.x > step * 2 && mpos.x < step * 3)
                                downPressd = true;
                            else
                                if (mpos.x > step * 3)
                                    rightPressd = true;               
                }
            }
    }

    void OnGUI()
    { 

        // This changes the shared skin's styles, so every later OnGUI drawing with GUI.skin also
        // gets 20 px fonts.
        GUI.skin.label.fontSize = 20;
        GUI.skin.button.fontSize = 20;

        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), transformMy.localScale.x + "");
        if (draweImage && !finishedDraw)
        {
            GUI.color = guiColor;
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), textureSmile);
            // Restores the color so later GUI calls are not tinted by the fading alpha.
            GUI.color = Color.white;
        }

        if (drawButons)
        {


            int butonHeigh = 100;
            int step = Screen.width / 4;
                // GUI rects measure y from the top, hence Screen.height minus butonHeigh; the zone
                // widths match those in Update.
                GUI.Box(new Rect(0, Screen.height - butonHeigh, step, butonHeigh), "Left");
                GUI.Box(new Rect(step, Screen.height - butonHeigh, step, butonHeigh), "Up");
                GUI.Box(new Rect(step * 2, Screen.height - butonHeigh, step, butonHeigh), "Down");
                GUI.Box(new Rect(step * 3, Screen.height - butonHeigh, step, butonHeigh), "Right");
            
        }


    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision != null)
            if (collision.collider.gameObject.name == "energy")
            {
                // With globalMultipler at 1, each pickup adds 100 torque, 0.6 mass and 1.1 to each
                // scale axis, and moves the camera 0.7 back along its local z.
                movePower += torcueIncrease;
                cameraTr.localPosition -= new Vector3(0, 0, cameraOffsetStep*globalMultipler);
                audio.Play();
                rigidbody.mass += massScaleFactor * globalMultipler;
                transform.localScale += new Vector3(playerScaleFactor * globalMultipler, playerScaleFactor * globalMultipler, playerScaleFactor * globalMultipler);

                // Each later test overrides the earlier ones, so a scale of 7 gives 20. This runs
                // before the bonus growth below, so the bonus does not change the count.
                EnergyControll.maxBallsCount = 3;
                if (transformMy.localScale.x > 1)
                    EnergyControll.maxBallsCount = 10;

                if (transformMy.localScale.x > 5)
                    EnergyControll.maxBallsCount = 20;

                if (transformMy.localScale.x > 10)
                    EnergyControll.maxBallsCount = 30;

                // Above a scale of 100 each pickup grows twice as much, 2.2 in total, and adds 300
                // torque instead of 100.
                if (transformMy.localScale.x > 100)
                {

                    transform.localScale += new Vector3(playerScaleFactor, playerScaleFactor, playerScaleFactor);
                    movePower += torcueIncrease*2;
                }

                // Destroy is called only when the hit object carries an EnergyControll.
                EnergyControll e = collision.collider.gameObject.GetComponent<EnergyControll>();
                if (e != null)
                    e.Destroy();


            }
    }
}
