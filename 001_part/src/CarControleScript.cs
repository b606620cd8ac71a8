/*
 * Runs a vehicle's per-frame upkeep: an elapsed-time readout, an engine pitch taken from speed, a
 * speed figure read from one wheel collider, and layout of on-screen pedal textures. Start sets
 * the rigidbody's centre of mass and zeroes the GUITexture transforms, and each Update then places
 * the textures by pixelInset alone. EngineSound runs before CalculateSpeed, so the pitch always
 * uses the previous frame's speed. Collisions spawn a spark and a sound prefab at every contact
 * point.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
[AddComponentMenu("RenvaRen/Scripts/Car Control Script")]

public class CarControleScript : MonoBehaviour
{    	public Vector3 centerOfMass;        

     	public WheelCollider dataWheel;
     	
     	public float lowestSteerAtSpeed = 50;
		public float lowSpeedSteerAngel = 10;
		public float highSpeedSteerAngel = 1;
		public float decellarationSpeed = 30;
		public float maxTorque = 600;
		
		public float currentSpeed;
		public float topSpeed = 150;
		public float maxReverseSpeed = 50;
		
		public GameObject backLightObject;
		public Material idleLightMaterial;
		public Material brakeLightMaterial;
		public Material reverseLightMaterial;
		
		public bool braked;
		public float maxBrakeTorque = 4000;
		
		[HideInInspector]public Texture2D speedOMeterDial;
		public Texture2D speedOMeterPointer;
		
		public GUITexture RacePedal;
		public GUITexture BrakePedal;
		public GUITexture leftPedal;
		public GUITexture RightPedal;
		public bool  currentGear=true;
		public GUITexture handBrakeGui;
        public int[] gearRatio;
		public GameObject spark;
		public GameObject collisionSound;
		public GUISkin mySkin;
		
		private WheelScript wheelScr;
        public GameObject ShowTime;
        public float time;

    void Start ()
    {
    	wheelScr = (WheelScript)gameObject.GetComponent("WheelScript");
    	
        // The offset is in the rigidbody's local space. OnDrawGizmos draws it as a 0.1-radius
        // sphere.
        GetComponent<Rigidbody>().centerOfMass = centerOfMass;
       
        // A legacy GUITexture places its pixelInset relative to its transform. Zero position
        // anchors each one at the screen's bottom-left, and zero scale leaves pixelInset alone to
        // set its size.
        RacePedal.transform.position=Vector3.zero;
		RacePedal.transform.localScale=Vector3.zero;
		
		BrakePedal.transform.position=Vector3.zero;
		BrakePedal.transform.localScale=Vector3.zero;
		
		leftPedal.transform.position=Vector3.zero;
		leftPedal.transform.localScale=Vector3.zero;
		
		RightPedal.transform.position=Vector3.zero;
		RightPedal.transform.localScale=Vector3.zero;
		
		handBrakeGui.transform.position=Vector3.zero;
		handBrakeGui.transform.localScale=Vector3.zero;
    }

     void FixedUpdate()
     {

     }

    void Update()
    {
        time += Time.deltaTime;
        // The raw float is shown unrounded, e.g. "Time: 12.34567".
        ShowTime.GetComponent<Text>().text = "Time: " + time;
        EngineSound();
    	CalculateSpeed ();   	
    	MyGUI();
    }
    
    void MyGUI(){
		// Width and height both come from Screen.width, so each button stays square. From left to
		// right the buttons sit at 2%, 17%, 46%, 68% and 85% of the screen width, all at 1% of its
		// height.
		RightPedal.pixelInset = new Rect (Screen.width*0.17f,Screen.height*0.01f, Screen.width*0.14f, Screen.width*0.14f);
		leftPedal.pixelInset = new Rect (Screen.width*0.02f,Screen.height*0.01f, Screen.width*0.14f, Screen.width*0.14f);					
		BrakePedal.pixelInset = new Rect (Screen.width*0.68f,Screen.height*0.01f, Screen.width*0.14f, Screen.width*0.14f);
		RacePedal.pixelInset = new Rect (Screen.width*0.85f,Screen.height*0.01f, Screen.width*0.14f,Screen.width*0.14f);
		handBrakeGui.pixelInset = new Rect (Screen.width*0.46f,Screen.height*0.01f, Screen.width*0.1f, Screen.width*0.1f);
    }
    
    void CalculateSpeed (){
			// Example: a radius of 0.5 and an rpm of 500 give 6*0.5*500*60/1000 = 90. A negative
			// rpm gives a negative speed.
			currentSpeed = 6 * dataWheel.radius * dataWheel.rpm * 60 / 1000;
			currentSpeed = Mathf.Round(currentSpeed);
    }
    
    void EngineSound (){
		int i = 0;
    	
		// With no entries the pitch is left as it was.
		if(gearRatio.Length==0) return;
		// Picks the first entry above the current speed, else the last entry, so gearRatio must be
		// ascending.
		for (; i<gearRatio.Length-1; i++) {
			if(gearRatio[i]>currentSpeed){
				break;
			}
		}
  	  	
        float gearMinValue = 0;
        float gearMaxValue = 0;
        
        // The first band starts at 0 and each later band starts at the previous entry.
        if(i==0){
        	gearMinValue = 0;
        }else{
        	gearMinValue=gearRatio[i-1];
        }
          gearMaxValue=gearRatio[i];

            // Pitch runs from 1 to 2 across each band. Example: gearRatio {40,80,120} at speed 60
            // gives i=1 and pitch 1.5. A negative speed falls in band 0 and drops below 1; a speed
            // past the last entry stays in the last band and rises above 2.
            float enginePitch = ((currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue)) + 1;

            GetComponent<AudioSource>().pitch = enginePitch; // Engine Sound
    }

    void OnCollisionEnter(Collision other) {

		// Contacts with the car's own transform are skipped. Each contact gets one spark and one
		// sound instance.
		if(other.transform!=transform && other.contacts.Length!=0){
				for(int i=0;i<other.contacts.Length;i++){
 				Instantiate(spark,other.contacts[i].point,Quaternion.identity);
				GameObject collisionSoundEff= (GameObject)Instantiate(collisionSound,other.contacts[i].point,Quaternion.identity) ;
				// The sound instance is parented to the car, so it moves with the car.
				collisionSoundEff.transform.parent=transform;
			}
		}
     }
    
    void OnDrawGizmos() {
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position + centerOfMass, 0.1f);
    }
}
