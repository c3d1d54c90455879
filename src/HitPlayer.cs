/*
 * Decides what happens when the player or a wheel touches this 2D trigger in a level. It either
 * prints a score line, teleports the player to a respawn point, enters the SL skill state, or
 * kills the player and shows the revive UI with a computed end score. It shares state with the
 * GameInfoManager singleton (gamestate, isrevive, isskill and the SLskill flags) and keeps its own
 * flags, isreviveed and isSlskill. Update polls both sets of flags and then runs the respawn or
 * hands off to SRskill/SRrevive. Invoke schedules the follow-ups end, rom5 and revive by name
 * after fixed delays. Start must run before any contact, because it caches the player, camera and
 * room objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HitPlayer : MonoBehaviour
{
    /// <summary>
    /// Local gate for the XMDS and SL branches. It starts true, only the XMDS branch sets it false,
    /// and Update's revive block sets it back to true.
    /// </summary>
    bool isskill = true;
    /// <summary>
    /// Filled in Start by GameObject.Find. Bhome and car stay null when those paths have no active
    /// object at that moment, which is why their uses are null-checked. player and camera1 are used
    /// without checks, so both must exist when Start runs.
    /// </summary>
    GameObject player, Bhome, car, camera1;
    public GameObject water;
    /// <summary>
    /// Triggerenter4, npcdraw and Startpoint are assigned in the Inspector. Triggers not tagged
    /// "11" disable Startpoint through its DestoryItself flag on respawn.
    /// </summary>
    public GameObject Triggerenter4,triggerrom4, npcdraw, Startpoint;
    /// <summary>
    /// While true, and while the grandparent is tagged "5", Update pulls the player onto this
    /// trigger's parent every frame. The tag-5 death branches set it, and rom5 clears it 0.5 s
    /// later.
    /// </summary>
    bool isit;
    Transform tempt;
    public GameObject tempg;
    /// <summary>
    /// RevivePoint is the respawn anchor for triggers not tagged "11". thisRom is destroyed on
    /// respawn when still present. downground's GroundDown is stopped on a grandparent-"1" death.
    /// </summary>
    public GameObject  RevivePoint, thisRom, downground;
    /// <summary>
    /// Marks that this trigger caused the current death. Update runs its revive block only when
    /// both this and GameInfoManager.isrevive are true, then clears both, so each death is revived
    /// once and only by the trigger that caused it.
    /// </summary>
    bool isreviveed = false;
    public GameObject diesmoke,diesmoke1;
    public GameObject tempggg;
    /// <summary>
    /// Set by the SL branch. Update resolves it once SLskillisstart turns false, then clears it so
    /// the resolution happens a single time.
    /// </summary>
    bool isSlskill = false;
    /// <summary>
    /// AudioSource on the GameControler object. It plays UIsounds[5] on death when
    /// SaveInfo.soundopen is true.
    /// </summary>
    AudioSource uisound;
    // Use this for initialization
    void Start()
    {
        // Triggers tagged "11" skip this. They take their respawn point from Trigger_Rom2_3 under
        // their own grandparent instead of from Startpoint and RevivePoint.
        if (gameObject.tag != "11")
        {
            tempt = Startpoint.transform;
            tempg = Startpoint;
        }
        // Find returns null for inactive or missing objects. "Rom8/di" and "3/Rom" are hierarchy
        // path lookups.
        camera1 = GameObject.Find("Main Camera");
        player = GameObject.Find("Player");
        Bhome = GameObject.Find("Rom8/di");
        car = GameObject.Find("3/Rom");
		uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The SL skill ends when SLskillisstart drops to false. SLskillrevive then picks the
        // outcome: true teleports the player through SRskill, false goes to the death flow through
        // SRrevive.
        if (GameInfoManager._instance.gamestate == GameState.Slskill)
        {
            if ((!GameInfoManager._instance.SLskillisstart)&&isSlskill)
            {
                if (GameInfoManager._instance.SLskillrevive)
                {
                    SRskill();
                    isSlskill = false;
                }
                else
                {
                    SRrevive();   
                    isSlskill = false;
                }
            }

        }
        // Each frame, Lerp with factor 8*deltaTime moves the player that fraction of the remaining
        // distance toward the parent's x/y, keeping its z. At 60 fps the factor is about 0.133, so
        // the gap shrinks by roughly 13% per frame until rom5 clears isit. This trigger's own
        // collider is switched off so it cannot fire again meanwhile.
        if (transform.parent.parent .tag == "5"&&isit)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            player.GetComponent<SkeletonAnimation>().AnimationName = null;
            npcdraw.GetComponent<PictureMove>().enabled = false;
            npcdraw.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            player.transform.eulerAngles = Vector3.Lerp(player.transform.eulerAngles, npcdraw.transform.eulerAngles, 8 * Time.deltaTime);
            player.transform.position = Vector3.Lerp(player.transform.position, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, player.transform.position.z), 8 * Time.deltaTime);
            npcdraw.GetComponent<PictureMove>().enabled = false;

        }
        // Respawn after a death. GameInfoManager.isrevive is raised outside this class, and
        // isreviveed confines the response to this trigger.
        if (GameInfoManager._instance.isrevive == true&&isreviveed==true)
        {
            // A player wearing the "DSBB" skeleton gets Roles[24]'s skeleton asset back before
            // respawning. Reset is called after the swap and again after clearing AnimationName.
            if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "DSBB")
            {
                //直接变回来
                player.GetComponent<SkeletonAnimation>().skeletonDataAsset = GameInfoManager._instance.Roles[24].GetComponent<SkeletonAnimation>().skeletonDataAsset;
                player.GetComponent<SkeletonAnimation>().Reset();
                player.GetComponent<SkeletonAnimation>().AnimationName = null;
                player.GetComponent<SkeletonAnimation>().Reset();
            }
            // Only this revive path increments Revivenum. SRskill teleports without counting.
            GameInfoManager._instance.Revivenum++;
			// Unparenting and zeroing gravity and velocity hold the player still, so physics or a
			// moving parent cannot shift it away from the respawn point. revive() restores gravity
			// to 2 two seconds later.
			player.transform.parent =null;
			player.GetComponent<Rigidbody2D>().gravityScale = 0;
			player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            if (thisRom!=null)
            {
                Destroy(thisRom);
            }
			// Grandparent tag "5": npcdraw stops moving and returns to its fixed local start
			// position, undoing the carry set up by rom5.
			if (transform.parent.parent .tag=="5") {
				npcdraw.GetComponent<PictureMove> ().enabled = false;
				npcdraw.transform.localPosition = new Vector3 (36.5f, 2.76f, -0.05f);
			}
			if (transform.parent.parent .tag=="4") {
				Triggerenter4.GetComponent<EnterRom4> ().enabled = false; 
            }
            // Removes every child object of the player, including any effect previously attached
            // under it, such as a desf instance.
            NGUITools.DestroyChildren(player.transform);
            // A tag-"11" trigger flags its great-grandparent's DestoryItself and stops
            // PlayerControlRom11 on its "Rom" child. Every other trigger flags Startpoint instead.
            if (gameObject.tag=="11")
            {
                transform.parent.parent.parent.GetComponent<DestoryItself>().isdes = true;
                transform.parent.parent.parent.transform.Find("Rom").GetComponent<PlayerControlRom11>().enabled = false;
            }
            else
            {
                Startpoint.GetComponent<DestoryItself>().isdes = true;
            }
            if (gameObject.tag == "11")
			{
                // The respawn point sits 0.5 units above the anchor and keeps the player's z. For
                // example, an anchor at (10, 2) with a player z of -1 gives (10, 2.5, -1).
                player.transform.position = new Vector3(transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y + 0.5f, player.transform.position.z);

            }
            else
            {
                player.transform.position = new Vector3(RevivePoint.transform.position.x, RevivePoint.transform.position.y + 0.5f, player.transform.position.z);
            }
			// A "DSWN" player regains the shared isskill charge and gets a fresh desf effect. The
			// position passed to Instantiate is replaced by local (0, 0.51, -0.2) once the effect
			// is parented to the player.
			if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "DSWN") {
               GameInfoManager._instance.isskill = true;
                GameObject diTese = Instantiate(GameInfoManager._instance.desf, new Vector3(player.transform.position.x, player.transform.position.y + 0.51f, -0.95f), player.transform.rotation);
                diTese.transform.parent = player.transform;
                diTese.transform.localPosition = new Vector3(0, 0.51f, -0.2f);
            }
            // Orientation and scale are reset so the player respawns upright at unit scale.
            player.transform.rotation = new Quaternion(0, 0, 0, 0);
            player.transform.eulerAngles = new Vector3(0, 0, 0);
            player.transform.localScale = new Vector3(1f, 1f, 1f);
			// Clearing the animation, resetting, then setting timeScale 1 and looping "RUN" undoes
			// the 3x one-shot "DIE" set on death.
			player.GetComponent<SkeletonAnimation> ().enabled = true;
			player.GetComponent<SkeletonAnimation> ().AnimationName = null;
			player.GetComponent<SkeletonAnimation> ().Reset ();
			player.GetComponent<SkeletonAnimation> ().timeScale = 1;
			player.GetComponent<SkeletonAnimation> ().loop = true;
			player.GetComponent<SkeletonAnimation> ().AnimationName = "RUN";

            // Restarts the camera's audio, which the death flow stopped.
            camera1.GetComponent<AudioSource> ().Play ();
            // The camera glides to the respawn anchor over 2 s. The revive() call scheduled for
            // the same 2 s restores collision, gravity and the Playing state as the glide ends.
            if (gameObject.tag == "11")
            {
                iTween.MoveTo(camera1, iTween.Hash("x", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, "y", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y, "time", 2f));
            }
            else
            {
                iTween.MoveTo(camera1, iTween.Hash("x", RevivePoint.transform.position.x, "y", RevivePoint.transform.position.y, "time", 2f));
            }
            Invoke("revive", 2f);
			// Clearing both flags keeps this block from running again next frame. isskill is
			// restored so the XMDS and SL branches can fire again.
			GameInfoManager._instance.isrevive = false;
            isreviveed = false;
            isskill = true;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged "Player" or "whell" react. Every later branch tests the player's
        // skeleton name, not the other collider, so a wheel contact is judged by the player's
        // current role.
        if (other.tag == "Player" || other.tag == "whell")
        {
            if (other.tag == "whell")
            {
                // On a wheel contact, the colliders of its siblings "Trigger_Rom3_2" and "3_1" are
                // switched off.
                other.transform.parent.transform.Find("Trigger_Rom3_2").GetComponent<BoxCollider2D>().enabled = false;
                other.transform.parent.transform.Find("3_1").GetComponent<CircleCollider2D>().enabled = false;
            }
            // First match wins. A matching role and trigger tag only prints a score line. CCXRZ,
            // DSWN and XMDS teleport the player. SL enters the skill state. Anything else dies.
            // For example, a "GKT" player touching a trigger tagged "1" just prints, while the
            // same player touching a trigger tagged "2" falls through to the death branch.
            if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "GKT" && gameObject.tag == "1")
            {
                print("积分+1");
            }
            else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "HCXS" && gameObject.tag == "11")
            {
                print("积分+1");
                // Destroying the parent also removes this trigger, so this contact cannot repeat.
                Destroy(transform.parent.gameObject);
            }
            else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "XXF" && gameObject.tag == "8")
            {
				print("积分+1");
            }
            else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "SRS" && gameObject.tag == "7")
            {
				print("积分+1");
				// Only this trigger object is destroyed. Its siblings stay active.
				Destroy (gameObject); 
            }
            else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "CCXRZ" && gameObject.tag == "4")
            {
                // CCXRZ at a tag-"4" trigger goes straight to the teleport, skipping the death UI
                // and score.
                SRskill();
            }
			else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "DSWN"&&GameInfoManager._instance.isskill)
            {
                // Removes the player's attached children first, such as the desf effect, then
                // room-specific cleanup runs before SRskill teleports.
                NGUITools.DestroyChildren(player.transform);
                if (transform.parent.parent .tag=="1")
                {
                    downground .GetComponent<GroundDown>().enabled = false;
                }
                if (transform.parent.parent .tag=="6")
                {
                    Destroy (thisRom);
                }
                    SRskill();
				GameInfoManager._instance.isskill = false;
            } 
			else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "XMDS"&&isskill)
            {
				print("积分+1");
				// The player's collider and camera follow are switched off until revive()
				// re-enables the collider. FollowTarage is not turned back on here.
				player.GetComponent<BoxCollider2D> ().enabled = false;
				camera1.GetComponent<FollowTarage> ().enabled = false;
                if (transform.parent.parent .tag=="1")
                {
                    player.GetComponent<SkeletonAnimation>().timeScale = 3;//速度
                    player.GetComponent<SkeletonAnimation>().loop = false;
                    player.GetComponent<SkeletonAnimation>().AnimationName = "DIE";
                    downground.GetComponent<GroundDown>().enabled = false;
                }
                if (transform.parent.parent .tag=="4")
                {
                    Triggerenter4 .GetComponent<EnterRom4>().enabled = false;
                }
                player.GetComponent<SkeletonAnimation>().skeletonDataAsset = GameInfoManager._instance.Roles[27].GetComponent<SkeletonAnimation>().skeletonDataAsset;
                player.GetComponent<SkeletonAnimation>().Reset();
                player.GetComponent<SkeletonAnimation>().AnimationName = null;
                player.GetComponent<SkeletonAnimation>().Reset();
                player.transform.parent = null;
                player.GetComponent<Rigidbody2D>().gravityScale = 0;
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                if (thisRom != null)
                {
                    Destroy(thisRom);
                }
                if (transform.parent.parent .tag=="5") {
                    npcdraw.GetComponent<PictureMove> ().enabled = false;
                    npcdraw.transform.localPosition = new Vector3 (36.5f, 2.76f, -0.05f);
                }
                NGUITools.DestroyChildren(player.transform);
                if (gameObject.tag == "11")
                {
                    transform.parent.parent.parent.GetComponent<DestoryItself>().isdes = true;
                    transform.parent.parent.parent.transform.Find("Rom").GetComponent<PlayerControlRom11>().enabled = false;
                }
                else
                {
                    Startpoint.GetComponent<DestoryItself>().isdes = true;
                }
                if (gameObject.tag == "11")
                {
                    player.transform.position = new Vector3(transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y + 0.5f, player.transform.position.z);
                }
                else
                {
                    player.transform.position = new Vector3(RevivePoint.transform.position.x, RevivePoint.transform.position.y + 0.5f, player.transform.position.z);
                }
                player.transform.eulerAngles = new Vector3(0, 0, 0);
                player.transform.localScale = new Vector3(1f, 1f, 1f);
				player.GetComponent<SkeletonAnimation> ().enabled = true;
				player.GetComponent<SkeletonAnimation>().AnimationName = null;
				player.GetComponent<SkeletonAnimation>().Reset();
				player.GetComponent<SkeletonAnimation>().timeScale = 1;
				player.GetComponent<SkeletonAnimation>().loop = true;
				player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                if (gameObject.tag == "11")
                {
                    iTween.MoveTo(camera1, iTween.Hash("x", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, "y", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y, "time", 2f));
                }
                else
                {
                    iTween.MoveTo(camera1, iTween.Hash("x", RevivePoint.transform.position.x, "y", RevivePoint.transform.position.y, "time", 2f));
                }
                Invoke("revive", 2f);
				player.transform.parent =null;
				player.GetComponent<Rigidbody2D>().gravityScale = 0;
				player.GetComponent<Rigidbody2D>().velocity = Vector3.zero; 
				if (thisRom != null)
                {
                    Destroy(thisRom);
                }
                if (transform.parent.parent .tag=="5") {
                    npcdraw.GetComponent<PictureMove> ().enabled = false;
                    npcdraw.transform.localPosition = new Vector3 (36.5f, 2.76f, -0.05f);
                }
                NGUITools.DestroyChildren(player.transform);
                if (gameObject.tag == "11")
                {
                    transform.parent.parent.parent.GetComponent<DestoryItself>().isdes = true;
                    transform.parent.parent.parent.transform.Find("Rom").GetComponent<PlayerControlRom11>().enabled = false;
                    // On this pass, a tag-"11" trigger also marks EndTriggerRom11 under
                    // "rom/Trigger_Rom11_3" as line end.
                    transform.parent.parent.parent.transform.Find("rom/Trigger_Rom11_3").GetComponent<EndTriggerRom11>().islineend = true ;
                }
                else
                {
                    Startpoint.GetComponent<DestoryItself>().isdes = true;
                }
                if (gameObject.tag == "11")
                {
                    player.transform.position = new Vector3(transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y + 0.5f, player.transform.position.z);
                }
                else
                {
                    player.transform.position = new Vector3(RevivePoint.transform.position.x, RevivePoint.transform.position.y + 0.5f, player.transform.position.z);
                }
				player.transform.rotation=new Quaternion(0,0,0,0);
				player.transform.localScale = new Vector3(1f,1f,1f);
				player.GetComponent<SkeletonAnimation> ().enabled = true;
				player.GetComponent<SkeletonAnimation>().timeScale = 1;
				player.GetComponent<SkeletonAnimation>().loop = true;
				player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                if (gameObject.tag == "11")
                {
                    iTween.MoveTo(camera1, iTween.Hash("x", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, "y", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y, "time", 2f));
                }
                else
                {
                    iTween.MoveTo(camera1, iTween.Hash("x", RevivePoint.transform.position.x, "y", RevivePoint.transform.position.y, "time", 2f));
                }
                Invoke("revive", 2f);
				// With isskill false, the next contact by this trigger falls past this branch and
				// past the SL branch.
				isskill = false;
            }
			else if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "SL"&&isskill)
            {
                // SL freezes the player and spawns FollowTarage.SRroler at the camera's x/y with z
                // -1. Setting gamestate to Slskill and isSlskill hands the outcome to Update. No
                // score or revive UI is shown here.
                player.GetComponent<PlayerMove>().enabled = false;
                camera1.GetComponent<FollowTarage>().enabled = false;
                player.GetComponent<Rigidbody2D>().gravityScale = 0;
                player.GetComponent<BoxCollider2D>().enabled = false;
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Instantiate(camera1.GetComponent<FollowTarage>().SRroler, new Vector3(camera1.transform.position.x, camera1.transform.position.y, -1), new Quaternion(0, 0, 0, 0));
                GameInfoManager._instance.gamestate = GameState.Slskill;
                isSlskill = true;
                if (transform.parent.parent .tag=="1")
                {
                    player.GetComponent<SkeletonAnimation>().timeScale = 3;
                    player.GetComponent<SkeletonAnimation>().loop = false;
                    player.GetComponent<SkeletonAnimation>().AnimationName = "DIE";
                    downground.GetComponent<GroundDown>().enabled = false;
                }
                // Grandparent tag "2": a trigger tagged "ground" spawns diesmoke1 at the player's
                // x and the trigger's y. Any other trigger tweens the player to 1 unit below the
                // trigger over 1.5 s.
                if (transform.parent.parent .tag=="2")
                {
                    if (gameObject.tag == "ground")
                    {
						Instantiate (diesmoke1, new Vector3 (player.transform.position.x, transform.position.y, -0.5f), transform.rotation);
                    }
                    else
                    {
                        iTween.MoveTo(player, iTween.Hash("x", transform.position.x, "y", transform.position.y - 1, "time", 1.5f));
                    }

                }
                if (transform.parent.parent .tag=="6")
                {
                    Destroy (thisRom);
                }
                // Grandparent tag "4": water spawns 1 unit above the player at z -2, and gravity
                // goes back to 2 so the player falls. thisRom must be set here, since its
                // PlayerControlRom4 is disabled without a null check.
                if (transform.parent.parent .tag=="4")
                {
                    Instantiate (water, new Vector3 (player.transform.position.x, player.transform.position.y + 1, -2), transform.rotation);
                    Triggerenter4 .GetComponent<EnterRom4>().enabled = false;
                    player.GetComponent<Rigidbody2D>().gravityScale = 2;
                    thisRom.GetComponent<PlayerControlRom4>().enabled = false;
                }
                // Grandparent tag "5": isit starts Update's pull toward this trigger's parent.
                // rom5 then runs 0.5 s later and attaches the player to npcdraw.
                if (transform.parent.parent .tag=="5")
                {
                    player.GetComponent<BoxCollider2D>().enabled = false;
                    player.GetComponent<Rigidbody2D>().gravityScale = 0;
                    thisRom.GetComponent<PlayerControl>().enabled = false;
                    isit = true;
                    Invoke("rom5", 0.5f);
                }
                if (Bhome != null)
                {
                    Bhome.GetComponent<TriggerEnterRom8Bhome>().enabled = false;
                }
                if (car != null)//不可以用GameObject.Find("3/Rom")代替car；因为查找隐藏物体会null
                {
                    car.GetComponent<PlayerControlRom3>().enabled = false;
                    // The car's Rigidbody2D is held in place: zero gravity, zero velocity and
                    // frozen rotation.
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().gravityScale = 0;
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().freezeRotation = true;
                }


            }
            else
            {
                // Death branch. It freezes the player, arms isreviveed so Update can respond to
                // isrevive, sets the Revive state, stops the camera music and shows the revive UI
                // through end() after 1.5 s.
                player.GetComponent<PlayerMove>().enabled = false;
                camera1.GetComponent<FollowTarage>().enabled = false;
                player.GetComponent<Rigidbody2D>().gravityScale = 0;
                player.GetComponent<BoxCollider2D>().enabled = false;
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                isreviveed = true;
                GameInfoManager._instance.gamestate = GameState.Revive;
				camera1.GetComponent<AudioSource>().Stop ();
				if (SaveInfo.soundopen) {
					uisound.PlayOneShot (GameInfoManager._instance.UIsounds [5]);
				}
                Invoke("end", 1.5f);
                // End score = timescore * 10 * multiplier, and VIP adds 0.2 to the multiplier. For
                // example, timescore 50 with addscore 1 gives 500, or 50*10*1.2 = 600 for VIP. An
                // addscore of 1 hides addscoin. Otherwise addscoin shows the value from
                // getXmladdscore, keyed by SaveInfo.player + 1 as text, so player 0 gives "1".
                if (LoadInfos._instance.getXmlisVIP())
                {
                    GameInfoManager._instance.endscorenum = GameInfoManager._instance.timescore * 10 * (GameInfoManager._instance.addscore + 0.2f);
                    GameInfoManager._instance.vipcoin.SetActive(true);
                    if (GameInfoManager._instance.addscore == 1)
                    {
                        GameInfoManager._instance.addscoin.SetActive(false);
                    }
                    else
                    {
                        GameInfoManager._instance.addscoin.SetActive(true);
                        GameInfoManager._instance.addscoren.text=LoadInfos._instance.getXmladdscore((SaveInfo.player + 1).ToString()).ToString();
                    }
                }
                else
                {
                    GameInfoManager._instance.endscorenum = GameInfoManager._instance.timescore * 10 * GameInfoManager._instance.addscore;
                    if (GameInfoManager._instance.addscore == 1)
                    {
                        GameInfoManager._instance.addscoin.SetActive(false);
                    }
                    else
                    {
                        GameInfoManager._instance.addscoin.SetActive(true);
                        // Without VIP, vipcoin is not activated here, and addscoin takes vipcoin's
                        // local x while keeping its own y and z.
                        GameInfoManager._instance.addscoin.transform.localPosition = new Vector3(GameInfoManager._instance.vipcoin.transform.localPosition.x, GameInfoManager._instance.addscoin.transform.localPosition.y, GameInfoManager._instance.addscoin.transform.localPosition.z);
                        GameInfoManager._instance.addscoren.text = LoadInfos._instance.getXmladdscore((SaveInfo.player + 1).ToString()).ToString(); ;
                    }
                }
                if (transform.parent.parent .tag=="1")
                {
                    player.GetComponent<SkeletonAnimation>().timeScale = 3;
                    player.GetComponent<SkeletonAnimation>().loop = false;
                    player.GetComponent<SkeletonAnimation>().AnimationName = "DIE";
                    downground .GetComponent<GroundDown>().enabled = false;
                }
                if (transform.parent.parent .tag=="2")
                {
                    if (gameObject.tag == "ground")
                    {
						Instantiate (diesmoke1, new Vector3 (player.transform.position.x, transform.position.y, -0.5f), transform.rotation);
                    }
                    else
                    {
                        iTween.MoveTo(player, iTween.Hash("x", transform.position.x, "y", transform.position.y - 1, "time", 1.5f));
                    }

                }
                if (transform.parent.parent .tag=="6")
                {
                    Destroy (thisRom);
                }
                if (transform.parent.parent .tag=="4")
                {
                    Instantiate (water, new Vector3 (player.transform.position.x, player.transform.position.y + 1, -2), transform.rotation);
                    Triggerenter4 .GetComponent<EnterRom4>().enabled = false;
                    player.GetComponent<Rigidbody2D>().gravityScale = 2;
                    thisRom.GetComponent<PlayerControlRom4>().enabled = false;
                    print(player.GetComponent<Rigidbody2D>().gravityScale);
                }
                if (transform.parent.parent .tag=="5")
                {
                    player.GetComponent<BoxCollider2D>().enabled = false;
                    player.GetComponent<Rigidbody2D>().gravityScale = 0;
                    thisRom.GetComponent<PlayerControl>().enabled = false;
                    isit = true;
                    Invoke("rom5", 0.5f);
                }
                if (Bhome != null)
                {
                    Bhome.GetComponent<TriggerEnterRom8Bhome>().enabled = false;
                }
                if (car != null)//不可以用GameObject.Find("3/Rom")代替car；因为查找隐藏物体会null
                {
                    car.GetComponent<PlayerControlRom3>().enabled = false;
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().gravityScale = 0;
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    car.GetComponent<PlayerControlRom3>().car.GetComponent<Rigidbody2D>().freezeRotation = true;
                }
            }
        }
    }
    /// <summary>
    /// Loads the scene named "Game" by name, replacing the current one. The method is public, so a
    /// UI button can bind to it.
    /// </summary>
    public void OnQuitBtnClick()
    {
        SceneManager.LoadScene("Game");
    }
    /// <summary>
    /// Shows Reviveui, then enables the TweenPosition on its "Sprite" child, calls PlayForward,
    /// then ResetToBeginning. It runs by Invoke name from the death branch after 1.5 s and from
    /// SRrevive after 0.5 s.
    /// </summary>
    void end()
    {
        GameInfoManager._instance.Reviveui.SetActive(true);
        GameInfoManager._instance.Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().enabled = true;
        GameInfoManager._instance.Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().PlayForward();
        GameInfoManager._instance.Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().ResetToBeginning();
    }
    /// <summary>
    /// Runs 0.5 s after a tag-"5" death. It ends Update's pull, parents the player to npcdraw and
    /// restarts PictureMove, so npcdraw carries the player.
    /// </summary>
    void rom5()
    {
        isit = false;
        player.transform.parent = npcdraw.transform;
        npcdraw.GetComponent<PictureMove>().enabled = true;
    }
    /// <summary>
    /// Last step of every respawn, invoked 2 s after the teleport. It restores the player's
    /// collider and gravity of 2 and returns the game to Playing.
    /// </summary>
    void revive()
    {
        player.GetComponent<BoxCollider2D>().enabled = true;
        player.GetComponent<Rigidbody2D>().gravityScale = 2;
        GameInfoManager._instance.gamestate = GameState.Playing;
    }
    /// <summary>
    /// Teleport rescue without death UI or score. It is called from the CCXRZ and DSWN branches and
    /// from Update when an SL skill ends with SLskillrevive true. It matches Update's revive block
    /// but also disables the player collider and camera follow. It skips Revivenum, the DSWN
    /// effect, the music restart and the flag resets.
    /// </summary>
    public void SRskill()
    {
        if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "DSBB")
        {
            player.GetComponent<SkeletonAnimation>().skeletonDataAsset = GameInfoManager._instance.Roles[24].GetComponent<SkeletonAnimation>().skeletonDataAsset;
            player.GetComponent<SkeletonAnimation>().Reset();
            player.GetComponent<SkeletonAnimation>().AnimationName = null;
            player.GetComponent<SkeletonAnimation>().Reset();
        }
        player.GetComponent<BoxCollider2D>().enabled = false;
        camera1.GetComponent<FollowTarage>().enabled = false;
        player.transform.parent =null;
		player.GetComponent<Rigidbody2D>().gravityScale = 0;
		player.GetComponent<Rigidbody2D>().velocity = Vector3.zero; 
		if (thisRom != null)
        {
            Destroy(thisRom);
        }
		if (transform.parent.parent .tag=="5") {
			npcdraw.GetComponent<PictureMove> ().enabled = false;
			npcdraw.transform.localPosition = new Vector3 (36.5f, 2.76f, -0.05f);
		}
		if (transform.parent.parent .tag=="4") {
			Triggerenter4 .GetComponent<EnterRom4>().enabled = false;
        }
        NGUITools.DestroyChildren(player.transform);
        if (gameObject.tag == "11")
        {
            transform.parent.parent.parent.GetComponent<DestoryItself>().isdes = true;
            transform.parent.parent.parent.transform.Find("Rom").GetComponent<PlayerControlRom11>().enabled = false;
        }
        else
        {
            Startpoint.GetComponent<DestoryItself>().isdes = true;
        }
        if (gameObject.tag == "11")
        {
            player.transform.position = new Vector3(transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y + 0.5f, player.transform.position.z);
        }
        else
        {
            player.transform.position = new Vector3(RevivePoint.transform.position.x, RevivePoint.transform.position.y + 0.5f, player.transform.position.z);
        }
        player.transform.rotation = new Quaternion(0, 0, 0, 0);
        player.transform.eulerAngles = new Vector3(0, 0, 0);
        player.transform.localScale = new Vector3(1f, 1f, 1f);
        player.GetComponent<SkeletonAnimation>().enabled = true;
		player.GetComponent<SkeletonAnimation>().AnimationName = null;
		player.GetComponent<SkeletonAnimation>().Reset();
		player.GetComponent<SkeletonAnimation>().timeScale = 1;
		player.GetComponent<SkeletonAnimation>().loop = true;
		player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";

        if (gameObject.tag == "11")
        {
            iTween.MoveTo(camera1, iTween.Hash("x", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.x, "y", transform.parent.parent.transform.Find("LoadRom (4)/Trigger_Rom2_3").transform.position.y, "time", 2f));
        }
        else
        {
            iTween.MoveTo(camera1, iTween.Hash("x", RevivePoint.transform.position.x, "y", RevivePoint.transform.position.y, "time", 2f));
        }
        Invoke("revive", 2f);
    }
    /// <summary>
    /// Death outcome of an SL skill. It arms isreviveed and the Revive state like the death branch,
    /// but shows the revive UI after 0.5 s and does no room-specific cleanup. Update's revive block
    /// later handles isrevive.
    /// </summary>
    public void SRrevive()
    {
        isreviveed = true;
        GameInfoManager._instance.gamestate = GameState.Revive;
		camera1.GetComponent<AudioSource>().Stop ();
		if (SaveInfo.soundopen) {
			uisound.PlayOneShot (GameInfoManager._instance.UIsounds [5]);
		}
        Invoke("end", 0.5f);
        if (LoadInfos._instance.getXmlisVIP())
        {
            // Same score rule as the death branch. For example, VIP with timescore 30 and addscore
            // 2 gives 30*10*2.2 = 660.
            GameInfoManager._instance.endscorenum = GameInfoManager._instance.timescore * 10 * (GameInfoManager._instance.addscore + 0.2f);
            GameInfoManager._instance.vipcoin.SetActive(true);
            if (GameInfoManager._instance.addscore == 1)
            {
                GameInfoManager._instance.addscoin.SetActive(false);
            }
            else
            {
                GameInfoManager._instance.addscoin.SetActive(true);
                GameInfoManager._instance.addscoren.text = LoadInfos._instance.getXmladdscore((SaveInfo.player + 1).ToString()).ToString();
            }
        }
        else
        {
            GameInfoManager._instance.endscorenum = GameInfoManager._instance.timescore * 10 * GameInfoManager._instance.addscore;
            if (GameInfoManager._instance.addscore == 1)
            {
                GameInfoManager._instance.addscoin.SetActive(false);
            }
            else
            {
                GameInfoManager._instance.addscoin.SetActive(true);
                GameInfoManager._instance.addscoin.transform.localPosition = new Vector3(GameInfoManager._instance.vipcoin.transform.localPosition.x, GameInfoManager._instance.addscoin.transform.localPosition.y, GameInfoManager._instance.addscoin.transform.localPosition.z);
                GameInfoManager._instance.addscoren.text = LoadInfos._instance.getXmladdscore((SaveInfo.player + 1).ToString()).ToString();
            }
        }
    }
}
