/*
 * Runs the endless road. Start spawns the chosen car and lays one copy of every section prefab 40
 * units apart from z = -480. On each forward frame, Update scores, drains fuel and speeds up
 * obstacles; once the car passes the next 40-unit mark, it adds a random section ahead and
 * destroys the rearmost section plus the obstacles and coins behind the car. Reversing past two
 * sections adds a section behind instead. Other scripts here call playCoinSound and
 * touchedObstacle and read isPause and trsnsspeed. When the fuel or power bar empties, input is
 * removed and gameOver runs five seconds later.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;  

[Serializable]
public class PatchesRandomizer : MonoBehaviour {
	public SmoothFollow myScript;
	public GameObject[] patchesPrefabs;
	public GameObject[] storedPrefabs;
	public List<GameObject> boxList;
	public List<GameObject> obstacles;
	public AudioSource ac;
	public List<GameObject> obstaclesList;
	public List<GameObject> coinsList;
	public GUITexture lowFuel;
	public GUITexture lowPower;
	public GameObject mobileCntrl;
	public GameObject gameoverYes;
	public GameObject parentPath;
	public GameObject parentCoins;
	public GameObject parentObstacles;
	GameObject goPreviousPatch;
	GameObject goCurrentPatch;
	GameObject goNextPatch;
	GameObject reversePrefab;
	public GameObject rev;
	float fPatchDistance;
	Transform tPlayer;
	float fPreviousTotalDistance;
	/// <summary>
	/// Z at which the next section ahead is placed; it gains 40 for each section added ahead.
	/// </summary>
	float fapatchInitialDistance = -480;
	/// <summary>
	/// Z of the rearmost live section; myPatch steps it back 40 before placing a section behind.
	/// </summary>
	float fapatchvaryDistance= -480;
	GameObject previousPatchPos;
	GameObject nextPatchPos;
	float carLastPos;
	/// <summary>
	/// A new section is added ahead once the car's z passes iCurrentPNum * 40.
	/// </summary>
	int iCurrentPNum = 1;
	int cmd = 1;
	int cnt;
	public int score;
	public int actualscore;
	private int coinCount;
	public GUIText coinText;
	public GUIText scoreText;
	int Revcnt;
	float threshold;
	Vector3 lastPos;
	GameObject platform;
	public float trsnsspeed ;
	public int pastScore;
	public int powerUpValue = 6;
	public int petrolbarcheck = 6;
	public int petrolinitvalue =1;
	public GameObject powerUp;
	public GameObject fuel;
	public bool isGameOver;
	public bool petrolCreated = false;
	public bool petrolCreated1 = false;
	public bool isPause;
	public bool powerCreated = false;
	public bool powerCreated1 = false;
	public GameObject gameover;
	public virtual float getCoveredDistance() {
		return fPreviousTotalDistance;
	}
	
	// Use this for initialization
	public virtual void  Start () {
		Screen.sleepTimeout=-1;

		// Loads the Resources prefab named after the saved "car" integer, e.g. 3 loads "3_Race".
		// It is renamed "Car" because this class, SmoothFollow, collisiondetect and ob_transjs
		// find or match it by that name.
		GameObject car = Instantiate(Resources.Load (""+PlayerPrefs.GetInt("car")+"_Race"),new Vector3(0,1.3f,0),new Quaternion()) as GameObject;
		car.name = "Car";
		myScript = gameObject.GetComponent(typeof(SmoothFollow)) as SmoothFollow;
		trsnsspeed = 0.4f;
		boxList = new List<GameObject>(); 
		obstaclesList = new List<GameObject>(); 
		coinsList = new List<GameObject>(); 
		// Starts with 1000 slots and doubles when full; the slot index cnt grows by one per section
		// and is never reset.
		storedPrefabs = new GameObject[1000];
		cmd = 1;
		iCurrentPNum = 1;
		fPreviousTotalDistance = 0;
		// Must be set before instantiateStartPatch, which spaces sections by this value; the field
		// otherwise starts at 0 and every start section would sit at -480.
		fPatchDistance = 40; 
		instantiateStartPatch();

		goPreviousPatch = goCurrentPatch;
		tPlayer = GameObject.Find("Car").transform;
		// Baseline for the per-frame movement check in Update.
		lastPos = tPlayer.localPosition;
	}

	/// <summary>
	/// Called by collisiondetect when the car enters a pickup; coinCount is added to the saved
	/// total in gameOver.
	/// </summary>
	public virtual void playCoinSound(){
		ac.Play ();
		coinCount = coinCount + 1;
		coinText.text = ""+coinCount;
	}

	/// <summary>
	/// Bars have levels 0 to 6, each drawn with the texture "bar_&lt;level&gt;".
	/// </summary>
	public virtual void fuelfull(){
		petrolbarcheck = 6;
		fuel.guiTexture.texture = Resources.Load ("bar_"+petrolbarcheck) as Texture;
		lowFuel.active = false;
	}

	public virtual void powerfull(){
		powerUpValue = 6;
		powerUp.guiTexture.texture = Resources.Load ("bar_"+powerUpValue) as Texture;
		lowPower.active = false;
	}

	/// <summary>
	/// Never goes below 0; reaching 0 ends the game on the next forward frame in Update.
	/// </summary>
	public virtual void touchedObstacle(){
		if(powerUpValue > 0) {
			powerUpValue = powerUpValue -1;
			powerUp.guiTexture.texture = Resources.Load ("bar_"+powerUpValue) as Texture;
		}
	}

	/// <summary>
	/// Run through Invoke five seconds after a bar empties. Destroying the three parent objects
	/// also removes every section, obstacle and pickup under them; the run's coins are then added
	/// to "Coins", and "Best Score" is raised if beaten.
	/// </summary>
	public virtual void gameOver(){
		Destroy(tPlayer.gameObject);
		Destroy(Camera.main.GetComponent("SmoothFollow"));
		Destroy(lowFuel);
		Destroy(lowPower);
		Destroy (parentCoins.gameObject);
		Destroy (parentObstacles.gameObject);
		Destroy(parentPath.gameObject);
	
		Destroy(GameObject.Find("Dashboard"));
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coinCount);
		if (actualscore > PlayerPrefs.GetInt("Best Score"))
			PlayerPrefs.SetInt("Best Score", actualscore);
		gameoverYes.active = true;
	}

	// Update is called once per frame
	public virtual void Update () {
		// isPause is set by pausegame and helpjs; while either flag holds, nothing here moves,
		// scores or spawns.
		if (isGameOver == true) {
			return;
		}
		if (isPause == true) {
			return;
		}
			// At level 3 one pickup appears 100 units ahead, and at 1 or 2 another appears 175
			// ahead. Each spawn clears the other tier's flag, so after a refill a new drop to 3
			// spawns again. Pickups go under parentCoins and into coinsList so the forward cleanup
			// removes them once passed.
			if(petrolbarcheck < 4 && petrolbarcheck > 2) {
				if(petrolCreated == false){
					GameObject fuel = Instantiate(Resources.Load ("Petrol_Up"),new Vector3(0,1.74f,tPlayer.position.z + 100),new Quaternion()) as GameObject;
					fuel.transform.parent= parentCoins.transform;
					coinsList.Add(fuel);
					petrolCreated = true;
					petrolCreated1 = false;
				}
			}
			if (petrolbarcheck <3 && petrolbarcheck > 0) {
				if(petrolCreated1 == false){
					GameObject fuel = Instantiate(Resources.Load ("Petrol_Up"),new Vector3(0,1.74f,tPlayer.position.z + 175),new Quaternion()) as GameObject;
					fuel.transform.parent= parentCoins.transform;
					coinsList.Add(fuel);
					petrolCreated1 = true;
					petrolCreated = false;
				}
			}
			if (powerUpValue < 4 && powerUpValue > 2) {
				if(powerCreated == false){
					GameObject lifeUp = Instantiate(Resources.Load ("Life_Up"),new Vector3(0,1.74f,tPlayer.position.z + 100),new Quaternion()) as GameObject;
					lifeUp.transform.parent= parentCoins.transform;
					coinsList.Add(lifeUp);
					powerCreated = true;
					powerCreated1 = false;
				}
			}
			if (powerUpValue < 3 && powerUpValue > 0) {
				if(powerCreated1 == false){
					GameObject lifeUp = Instantiate(Resources.Load ("Life_Up"),new Vector3(0,1.74f,tPlayer.position.z + 175),new Quaternion()) as GameObject;
					lifeUp.transform.parent= parentCoins.transform;
					coinsList.Add(lifeUp);
					powerCreated1 = true;
					powerCreated = false;
				}
			}
			// Within each 1.3 s cycle the warning is hidden for 0.5 s and shown for 0.8 s.
			if(petrolbarcheck<3 && petrolbarcheck >0){
				
				if(Time.fixedTime%1.3f<0.5f)
					{lowFuel.active = false;
				
				}
				else
					lowFuel.active = true;
			}
			if(powerUpValue<3 && powerUpValue >0){
				
				if(Time.fixedTime%1.3f<0.5f)
					{lowPower.active = false;
				
				}
				else
					lowPower.active = true;
			}
			Vector3 difference = tPlayer.position - lastPos;
			// Score counts frames, not distance: each frame moving forward over 0.1 with z at or
			// above 0 adds 1, and the shown score is score / 5, so 523 frames show 104.
			if (difference.z >0.1f) { //means it's moving forward 
			if (tPlayer.position.z >=0) { 

				score = score+1;
				actualscore = score/5; 
				scoreText.text = ""+(score/5);
				// isGameOver makes later Updates return at once, so gameOver is scheduled only
				// once.
				if(powerUpValue ==0){
					Debug.Log ("power empty");
					isGameOver =true;
					Destroy(mobileCntrl);
					Invoke ("gameOver" , 5f);
				}
				if(petrolbarcheck >0){
				// Bars drop at scores above 100, 200, and so on up to 600, so from 6 bars the fuel
				// is empty after 600 and the next forward frame ends the game. fuelfull refills
				// bars but not petrolinitvalue, so drops resume at the next hundred.
				if(actualscore > 100*(petrolinitvalue)) {
					petrolbarcheck = petrolbarcheck -1;
					fuel.guiTexture.texture = Resources.Load("bar_"+petrolbarcheck) as Texture;
						petrolinitvalue= petrolinitvalue +1;
				}
				}
				else{
					fuel.guiTexture.texture = Resources.Load("bar_"+petrolbarcheck) as Texture;
					isGameOver =true;
					Destroy(mobileCntrl);
					Invoke ("gameOver" , 5f);
				}
				int newScore = actualscore - pastScore;
				// Every gain of more than 10 points adds 0.01 to the per-frame obstacle speed,
				// e.g. 0.4 becomes 0.41 at 11 points.
				if (newScore >10) {
					pastScore = actualscore;
					trsnsspeed = trsnsspeed + 0.01f;
				}
			}
			}
		if (difference.z >threshold) { //means it's moving forward
			lastPos = tPlayer.position;
			
			// The reverse indicator is removed as soon as the car moves forward again.
			if(reversePrefab != null)
				Destroy(reversePrefab);
			// With iCurrentPNum 1 the car must pass z 40, then 80, and so on. Each step adds one
			// section ahead and removes one behind, keeping the section count constant.
			if(tPlayer.position.z >(iCurrentPNum *fPatchDistance)) {
				
				createNewPatch();
				// Iterates a sorted copy so removing from obstaclesList does not disturb the loop.
				var obs_sa = from x in obstaclesList orderby x.transform.position.z ascending select x;
				GameObject[] obs_result = obs_sa.ToArray();
				for(int i=0;i< obs_result.Length;i++){
					if (obs_result[i].transform.position.z < tPlayer.position.z){
						Destroy(obs_result[i]);
						obstaclesList.Remove(obs_result[i]);
					}
					
				}
				for( int i=0; i< coinsList.Count; i++){
					// Collected pickups destroy themselves and a destroyed object tests false, so
					// such entries are just dropped from the list.
					if(coinsList[i]){
					if (coinsList[i].transform.localPosition.z < tPlayer.position.z){
						Destroy(coinsList[i].gameObject);
						coinsList.Remove(coinsList[i]);
					}
					}
					else
						coinsList.Remove(coinsList[i]);
				}
				var sa = from x in boxList orderby x.transform.position.z ascending select x;
				GameObject[] result = sa.ToArray();
				// The section with the lowest z is the one furthest behind the car.
				Destroy(result[0]);
				boxList.Remove(result[0]);
				
				// Keeps fapatchvaryDistance on the z of the rearmost remaining section, e.g. -480
				// becomes -440.
				fapatchvaryDistance = fapatchvaryDistance + fPatchDistance;
				iCurrentPNum = iCurrentPNum + 1;
				cmd+=1;
			}
		} 
		else if (difference.z < -threshold) { ///means it's moving backward
			lastPos = tPlayer.position;
			// After more than three backward spawns, the car is put back on the centre line,
			// upright, at its current z.
			if(Revcnt > 3){
				
				tPlayer.transform.position = new Vector3(0,1.3f,tPlayer.transform.localPosition.z);
				tPlayer.transform.rotation =  new Quaternion(); 
				Revcnt = 0;
			}
			// With iCurrentPNum 5 this fires below z 120. It adds a section behind, removes the
			// highest-z one and moves fapatchInitialDistance back 40 so the next forward section
			// refills the gap.
			if(tPlayer.position.z < (iCurrentPNum - 2) * fPatchDistance){
				
				Revcnt ++;
				if(reversePrefab == null){
					reversePrefab = Instantiate(rev , rev.transform.position, new Quaternion()) as GameObject; 
				}
				myPatch();
				var sa = from x in boxList orderby x.transform.position.z ascending select x;
				GameObject[] result = sa.ToArray();
				Destroy(result[result.Length - 1]);
				boxList.Remove(result[result.Length -1]);
				fapatchInitialDistance =fapatchInitialDistance -fPatchDistance;
				iCurrentPNum -= 1;
				cmd-=1;
				
			}
		}
		
		
	}
	
	public virtual void createNewPatch()
	{
		carLastPos = tPlayer.position.z;
		instantiateNextPatch();
	}
	
	/// <summary>
	/// Integer Random.Range excludes its upper bound, so any prefab index can be chosen. The new
	/// section may get an obstacle and a coin row, and the placement z advances by 40.
	/// </summary>
	private void instantiateNextPatch() {
		
		GameObject newPatch = Instantiate(
			patchesPrefabs[UnityEngine.Random.Range(0,patchesPrefabs.Length)],
			new Vector3(0, 0,fapatchInitialDistance),
			new Quaternion()
			) as GameObject;
		generateelementsforpatch(fapatchInitialDistance,cnt);
		generatecoinsforpatch(fapatchInitialDistance,cnt);
		nextPatchPos = newPatch;
		boxList.Add(newPatch);
		newPatch.transform.parent = parentPath.transform; 
		if(cnt == storedPrefabs.Length) Array.Resize(ref storedPrefabs, cnt * 2);
		storedPrefabs[cnt] = newPatch;
			fapatchInitialDistance = fapatchInitialDistance +fPatchDistance; 
		cnt++;
		
	}
	
	
	/// <summary>
	/// Sections added behind get an obstacle chance but no coins, and the caller moves
	/// fapatchInitialDistance.
	/// </summary>
	private void myPatch() {
		
		fapatchvaryDistance = fapatchvaryDistance - fPatchDistance;
		GameObject newPatch = Instantiate(
			patchesPrefabs[UnityEngine.Random.Range(0,patchesPrefabs.Length)],
			new Vector3(0, 0,fapatchvaryDistance),
			new Quaternion()
			) as GameObject;
		generateelementsforpatch(fapatchvaryDistance, cnt);
		newPatch.transform.parent = parentPath.transform; 
		previousPatchPos = newPatch;
		boxList.Add(newPatch);
		if(cnt == storedPrefabs.Length) Array.Resize(ref storedPrefabs, cnt * 2);
		storedPrefabs[cnt] = newPatch;
		cnt++;
	}
	
	public virtual void generateelementsforpatch(float x, int patchNo)
	{
		// Range(0, 4) yields 0 to 3, so 1 in 4 sections gets one obstacle in lane x = 5 or -5. Its
		// z lies within 23 units of x: x = -40 gives -40 to -17, and x = 40 gives 17 to 40.
		if(UnityEngine.Random.Range(0,4) ==  0){
		GameObject box = Instantiate(
			obstacles[UnityEngine.Random.Range(0,obstacles.Count)], 
			new Vector3(((UnityEngine.Random.Range(0,2)!=0) ?5:-5 ), 0,UnityEngine.Random.Range(x,x>=0? x -23:x +23)), 
			new Quaternion()
			) as GameObject;	
		box.transform.parent = parentObstacles.transform;
		obstaclesList.Add(box); 	
		}	
	
	}
	public virtual void generatecoinsforpatch(float x, int patchNo)
	{
		if(UnityEngine.Random.Range(0,4) ==  0){
			float val = ((UnityEngine.Random.Range(0,2)!=0) ?5:-5 );
			// Integer Range(7, 8) always returns 7, so i runs 1 to 6: six coins 4 units apart in
			// one lane, e.g. x = 40 gives z 44 to 64.
			for(int i = 1; i< UnityEngine.Random.Range(7,8); i++){
				GameObject box = Instantiate(
					Resources.Load("coin") , 
					new Vector3(val, 1.4f,x + i*4), 
					new Quaternion()
					) as GameObject;	
				box.transform.parent = parentCoins.transform;
				coinsList.Add(box);
			}
		}
		
	}
	
	/// <summary>
	/// Places each prefab once in array order, 40 apart from -480. Only sections beyond z 0 get a
	/// coin chance, and none get obstacles.
	/// </summary>
	private void instantiateStartPatch() {
		
		for(int i=0; i<patchesPrefabs.Length; i++ ) {
			GameObject newPatch = Instantiate(
				patchesPrefabs[i],
				new Vector3(0, 0, fapatchInitialDistance),
				new Quaternion()
				) as GameObject;
			
			if(fapatchInitialDistance>0)
				generatecoinsforpatch(fapatchInitialDistance,cnt);
			newPatch.transform.parent = parentPath.transform; 
			// Indexing by i assumes at most 1000 prefabs, the array size set in Start.
			storedPrefabs[i] = newPatch;
			boxList.Add(newPatch);
			fapatchInitialDistance = fapatchInitialDistance +fPatchDistance; 
			cnt++;
		}	
		nextPatchPos = patchesPrefabs[0];
		previousPatchPos = patchesPrefabs[patchesPrefabs.Length - 1];
		cmd = patchesPrefabs.Length;
		
	}

	public virtual GameObject getCurrentPatch() {
		return goCurrentPatch;
	}
	public virtual GameObject getNextPatch() {
		return goNextPatch;
	}
}
