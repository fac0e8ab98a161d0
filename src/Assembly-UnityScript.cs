/*
 * Gathers small Unity components for a plane game. Room fills an add-on's tagged spawn points with
 * random monsters and collectables, and several helpers rotate or spawn objects. Menu buttons play
 * a click through the static GlobalAudio.instance and call MissionManager, UnlockPlanes or the
 * ShopManager singleton, which wraps Soomla's StoreInventory and caches item balances by ShopID.
 * Audio components read Cannon or Airplane state every frame and start or stop their AudioSources
 * only when the wanted state changes. State is shared through static fields such as
 * SceneLoader.sceneToLoad, ShowIntersitial.showAd and the Settings flags.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
[Serializable]
public class Room : MonoBehaviour
{
	public int monsterChance;
	public int collectableChance;
	public GameObject[] Addons;
	public GameObject[] Monsters;
	public GameObject[] Collectables;
	public Room()
	{
		monsterChance = 50;
		collectableChance = 50;
	}
	/// <summary>
	/// Nothing spawns unless at least one add-on exists. The chosen add-on is parented to the room,
	/// and then only its direct children tagged SpawnMonster or SpawnCollectable act as spawn
	/// points.
	/// </summary>
	public virtual void Awake()
	{
		if (Addons.Length > 0)
		{
			var addonIndex = UnityEngine.Random.Range(0, Addons.Length);
			GameObject instantiatedAddon = (GameObject)Instantiate(Addons[addonIndex], transform.position, transform.rotation);
			if ((Object)instantiatedAddon != (Object)null)
			{
				instantiatedAddon.transform.parent = transform;
			}
			if (Monsters.Length > 0)
			{
				GameObject[] monsterSpawns = GetChildGameObjectsWithTag(instantiatedAddon, "SpawnMonster");
				var i = 0;
				for (; i < monsterSpawns.Length; i++)
				{
					// Integer Range excludes its upper bound, so the roll is 0..99 and
					// monsterChance acts as a percentage. With 50, rolls 0..49 spawn (half the
					// time), 0 never spawns and 100 always spawns.
					if (UnityEngine.Random.Range(0, 100) < monsterChance)
					{
						Debug.Log("monster added");
						// The monster type is drawn separately for each point, and the monster is
						// lifted 0.3 units above the point.
						GameObject monster = (GameObject)Instantiate(Monsters[UnityEngine.Random.Range(0, Monsters.Length)], monsterSpawns[i].transform.position + new Vector3(0.0f, 0.3f, 0.0f), monsterSpawns[i].transform.rotation);
						monster.transform.parent = transform;
					}
				}
			}
			if (Collectables.Length > 0)
			{
				GameObject[] collectableSpawns = GetChildGameObjectsWithTag(instantiatedAddon, "SpawnCollectable");
				var j = 0;
				for (; j < collectableSpawns.Length; j++)
				{
					if (UnityEngine.Random.Range(0, 100) < collectableChance)
					{
						Debug.Log("collectable added");
						GameObject collectable = (GameObject)Instantiate(Collectables[UnityEngine.Random.Range(0, Collectables.Length)], collectableSpawns[j].transform.position, collectableSpawns[j].transform.rotation);
						collectable.transform.parent = transform;
					}
				}
			}
		}
	}
	/// <summary>
	/// Searches only the immediate children, not grandchildren, in two passes. First it fills an
	/// array sized to childCount, then it copies the matches into an exact-size array. For example,
	/// 5 children with 2 tagged give a 5-slot scratch array and a 2-element result, and no matches
	/// give an empty array.
	/// </summary>
	public virtual GameObject[] GetChildGameObjectsWithTag(GameObject theParent, string tagName)
	{
		GameObject[] found = new GameObject[theParent.transform.childCount];
		int count = 0;
		var i = 0;
		while (i < theParent.transform.childCount)
		{
			Transform child = theParent.transform.GetChild(i);
			if (child.tag == tagName)
			{
				found[count] = child.gameObject;
				count++;
			}
			i++;
		}
		GameObject[] result = new GameObject[count];
		i = 0;
		for (; i < count; i++)
		{
			result[i] = found[i];
		}
		return result;
	}
}
[Serializable]
public class RotateRandomly : MonoBehaviour
{
	public Vector3 axis;
	public RotateRandomly()
	{
	}
	public virtual void Start()
	{
		transform.Rotate(axis, UnityEngine.Random.Range(0.0f, 360.0f));
	}
}
[Serializable]
public class RotateToCameraVerticalAxis : MonoBehaviour
{
	public RotateToCameraVerticalAxis()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// LookAt tilts the object toward the camera. Zeroing the local x angle then removes the
		// pitch, so only the yaw toward the camera remains.
		transform.LookAt(Camera.main.transform.position);
		Vector3 eulerAngles = transform.localEulerAngles;
		eulerAngles.x = 0;
		transform.localEulerAngles = eulerAngles;
	}
}
[Serializable]
public class RoteteHorizontalWithTarget : MonoBehaviour
{
	public Transform target;
	public RoteteHorizontalWithTarget()
	{
	}
	public virtual void Start()
	{
		// The angles are zeroed one axis at a time, with each step re-reading eulerAngles. The end
		// result is a zero world rotation before Update starts copying the target's yaw.
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.x = 0;
		transform.eulerAngles = eulerAngles;
		eulerAngles = transform.eulerAngles;
		eulerAngles.y = 0;
		transform.eulerAngles = eulerAngles;
		eulerAngles = transform.eulerAngles;
		eulerAngles.z = 0;
		transform.eulerAngles = eulerAngles;
	}
	public virtual void Update()
	{
		// Only the target's world y angle is copied. x and z stay at the values left by Start.
		float y = target.eulerAngles.y;
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = y;
		transform.eulerAngles = eulerAngles;
	}
}
[Serializable]
public class ScaleBar : MonoBehaviour
{
	public int paramNum;
	public int planeNum;
	private float maxScale;
	public ScaleBar()
	{
		paramNum = 1;
		planeNum = 1;
		maxScale = 1.0f;
	}
	public virtual void Start()
	{
		// paramNum picks the stat (1 HP, 2 speed, 3 turn, 4 damage). planeNum is 1-based, so plane
		// 1 reads index 0. Any other paramNum keeps the default scale of 1.
		int param = paramNum;
		if (param == 1)
		{
			// For example, a stat value of 7 gives an x scale of 0.7 and leaves y and z at 1.
			maxScale = Settings.HP[planeNum - 1] / 10.0f;
		}
		else if (param == 2)
		{
			maxScale = Settings.speed[planeNum - 1] / 10.0f;
		}
		else if (param == 3)
		{
			maxScale = Settings.turn[planeNum - 1] / 10.0f;
		}
		else if (param == 4)
		{
			maxScale = Settings.damage[planeNum - 1] / 10.0f;
		}
		transform.localScale = new Vector3(maxScale, 1.0f, 1.0f);
		// The component removes itself after this single sizing, so the bar stays static.
		Destroy(this);
	}
}
[Serializable]
public class SceneLoader : MonoBehaviour
{
	[NonSerialized]
	private static bool isActive;
	[NonSerialized]
	public static string sceneToLoad = string.Empty;
	public SceneLoader()
	{
	}
	/// <summary>
	/// Must be run through StartCoroutine. It stores the target name in the static sceneToLoad,
	/// waits delay seconds, and then always loads the scene named loading rather than the target
	/// itself.
	/// </summary>
	public static IEnumerator Load(string s, float delay)
	{
		if (isActive) yield break;
		sceneToLoad = s;
		yield return new UnityEngine.WaitForSeconds(delay);
		Application.LoadLevel("loading");
	}
}
[Serializable]
public class ScopeCamera : MonoBehaviour
{
	public Animator cameraAnimator;
	public Camera _camera;
	public bool zoom;
	private FlightCamera2D flightCamera;
	public BoxCollider collid;
	public ScopeCamera()
	{
	}
	public virtual void Start()
	{
		// Runs after Awake, so collid is already set by the time Update first tests it.
		cameraAnimator = (Animator)_camera.GetComponent(typeof(Animator));
		flightCamera = (FlightCamera2D)FindObjectOfType(typeof(FlightCamera2D));
	}
	public virtual void Awake()
	{
		collid = (BoxCollider)GetComponent(typeof(BoxCollider));
	}
	public virtual void Update()
	{
		Touch[] touches = Input.touches;
		for (var i = 0; i < touches.Length; i++)
		{
			// Only touches that begin this frame count, so holding a finger does not toggle the
			// zoom again.
			if (touches[i].phase != TouchPhase.Began)
			{
				continue;
			}
			Camera guiCamera = PlanesManager.GetGUICam();
			// The touch is converted through the GUI camera at depth 3. The world point is then
			// tested against this object's collider bounds.
			Vector3 point = guiCamera.ScreenToWorldPoint(new Vector3(touches[i].position.x, touches[i].position.y, 3.0f));
			if (collid.bounds.Contains(point))
			{
				Execute();
				// The loop stops at the first hit, so several new touches on the button in one
				// frame toggle the zoom only once.
				break;
			}
		}
	}
	public virtual void OnMouseDown()
	{
		// Mouse clicks toggle the zoom only in the Windows editor. Elsewhere the touch path in
		// Update is the only trigger.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			Execute();
		}
	}
	public virtual void Execute()
	{
		// Toggles the zoom. The flight camera is disabled while zoomed and re-enabled on the way
		// back, so it does not fight the animator over the camera.
		if (zoom)
		{
			cameraAnimator.SetTrigger("Back");
			zoom = false;
			flightCamera.enabled = true;
		}
		else
		{
			cameraAnimator.SetTrigger("Start");
			zoom = true;
			flightCamera.enabled = false;
		}
	}
}
[Serializable]
public class ScoreTable : MonoBehaviour
{
	public TextMesh textNum;
	private int planeTypes;
	public ScoreTable()
	{
		planeTypes = 10;
	}
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));
		// Builds two parallel text columns. names starts with a header line and counts starts with
		// an empty line, so each kill count lines up with its plane name.
		string names = Trl.Get("tKills") + "\n";
		var counts = "\n";
		var i = 0;
		while (i < planeTypes)
		{
			var kills = 0;
			// Keys run from DestroyedPlane0 to DestroyedPlane9. A plane with no saved key shows 0.
			if (PlayerPrefs.HasKey("DestroyedPlane" + i))
			{
				kills = PlayerPrefs.GetInt("DestroyedPlane" + i);
			}
			names = names + Trl.Get("tPlaneName" + i) + "\n";
			counts = counts + kills + "\n";
			i++;
		}
		textMesh.text = names;
		textNum.text = counts;
	}
}
[Serializable]
public class SelectPlaneButton : MonoBehaviour
{
	public int planeId;
	public SelectPlaneButton()
	{
	}
	public virtual void Start()
	{
		// A locked plane's button is deactivated at start, so it never receives clicks.
		if (((UnlockPlanes)FindObjectOfType(typeof(UnlockPlanes))).IsPlaneLocked(planeId))
		{
			gameObject.SetActive(false);
		}
	}
	public virtual void OnMouseDown()
	{
		((MissionManager)FindObjectOfType(typeof(MissionManager))).SetPlaneIndex(planeId);
	}
}
[Serializable]
public class SetActiveOnStart : MonoBehaviour
{
	public GameObject darkness;
	public SetActiveOnStart()
	{
	}
	public virtual void Start()
	{
		darkness.SetActive(true);
	}
}
[Serializable]
public class SetMode : MonoBehaviour
{
	public StarBar starBar;
	public GameObject arcade;
	public GameObject simulator;
	public GameObject arcadeActive;
	public GameObject simulatorActive;
	public SetMode()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
	}
}
[Serializable]
public class BuyItem : MonoBehaviour
{
	public string item;
	public BuyItem()
	{
	}
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		ShopManager.Instance().Buy(item);
	}
}
[Serializable]
public class db : MonoBehaviour
{
	public db()
	{
	}
	public virtual void BuyMission(int i)
	{
	}
}
[Serializable]
public class ClosePopup : MonoBehaviour
{
	public GameObject popup;
	public ClosePopup()
	{
	}
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		popup.SetActive(false);
	}
}
[Serializable]
public class DestroyPopup : MonoBehaviour
{
	public GameObject popup;
	public DestroyPopup()
	{
	}
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		Destroy(popup);
	}
}
[Serializable]
public class GoShopButton : MonoBehaviour
{
	public GameObject shopPlanePopup;
	public PlayerPositionArrow playerPositionArrow;
	public GoShopButton()
	{
	}
	public virtual void OnMouseDown()
	{
		shopPlanePopup.SetActive(false);
		playerPositionArrow.OnMouseDown();
	}
}
[Serializable]
public class ShopManager
{
	/// <summary>
	/// Each enum name doubles as the store item id through ToString. The numeric value indexes the
	/// items cache, so the enum order must stay in step with ShopIDCount and the 9-slot array.
	/// </summary>
	[Serializable]
	public enum ShopID
	{
		BasicMissions = 0,
		BonusMissions = 1,
		BasicPlanes = 2,
		SkinsHalberstadt = 3,
		SkinsAgo = 4,
		SkinsPfalz = 5,
		SkinsAlbatros = 6,
		SkinsFokker = 7,
		RespawnLives = 8,
	}
	[NonSerialized]
	public const int ShopIDCount = 9;
	[NonSerialized]
	private static ShopManager instance;
	private int[] items;
	public ShopManager()
	{
		items = new int[9];
		LoadItems();
	}
	public static ShopManager Instance()
	{
		if (instance == null)
		{
			instance = new ShopManager();
		}
		return instance;
	}
	public virtual void LoadItems()
	{
		var i = 0;
		while (i < 9)
		{
			ShopManager.ShopID shopId = (ShopManager.ShopID)i;
			// Each balance is read on its own. A failure is logged and counted as 0 without
			// stopping the remaining items.
			try
			{
				items[i] = Soomla.Store.StoreInventory.GetItemBalance(shopId.ToString());
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
				items[i] = 0;
			}
			i++;
		}
	}
	public virtual bool IsUnlocked(ShopManager.ShopID shopId)
	{
		return GetQuantity(shopId) > 0;
	}
	public virtual int GetQuantity(ShopManager.ShopID shopId)
	{
		ShopManager.ShopID shopID = shopId;
		// These three ids always report 1, whatever the store balance, so IsUnlocked is always
		// true for them.
		if (shopID == ShopManager.ShopID.BasicMissions || shopID == ShopManager.ShopID.BonusMissions || shopID == ShopManager.ShopID.BasicPlanes)
		{
			return 1;
		}
		return items[(int)shopId];
	}
	public virtual int GetQuantityFromShop(ShopManager.ShopID shopId)
	{
		// Refreshes just this one cache slot from the store and then applies the same rules as
		// GetQuantity.
		items[(int)shopId] = Soomla.Store.StoreInventory.GetItemBalance(shopId.ToString());
		return GetQuantity(shopId);
	}
	public virtual bool Unlock(ShopManager.ShopID shopId)
	{
		// Returns false when the item is already unlocked, including the three always-unlocked
		// ids. True only means BuyItem did not throw. The cache is not updated here.
		if (IsUnlocked(shopId)) return false;
		bool result;
		try
		{
			Soomla.Store.StoreInventory.BuyItem(shopId.ToString());
			result = true;
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			result = false;
		}
		return result;
	}
	/// <summary>
	/// Takes a raw item id string instead of a ShopID and does not touch the cache. The same holds
	/// for Take and Give.
	/// </summary>
	public virtual bool Buy(string shopId)
	{
		try
		{
			Soomla.Store.StoreInventory.BuyItem(shopId);
			return true;
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			return false;
		}
	}
	public virtual bool Take(ShopManager.ShopID shopId)
	{
		try
		{
			// Removes exactly one unit, for example one respawn life.
			Soomla.Store.StoreInventory.TakeItem(shopId.ToString(), 1);
			return true;
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			return false;
		}
	}
	public virtual bool Give(ShopManager.ShopID shopId, int count)
	{
		try
		{
			Soomla.Store.StoreInventory.GiveItem(shopId.ToString(), count);
			return true;
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			return false;
		}
	}
}
[Serializable]
public class ShowAchievementsOnMouseDown : MonoBehaviour
{
	private bool showed;
	private bool initailized;
	public ShowAchievementsOnMouseDown()
	{
	}
	public virtual void OnMouseDown()
	{
		// A click starts sign-in if needed and arms the flag. Update then waits until sign-in
		// succeeds and shows the achievements once per click.
		if (!MyGPGS.Instance.IsSignedIn())
		{
			MyGPGS.Instance.SignIn();
		}
		showed = false;
		initailized = true;
	}
	public virtual void Update()
	{
		if (initailized && !showed)
		{
			if (MyGPGS.Instance.IsSignedIn())
			{
				MyGPGS.Instance.ShowAchievements();
				showed = true;
			}
		}
	}
}
[Serializable]
public class ShowBuyRevivePopup : MonoBehaviour
{
	public TextMesh reviveCountText;
	public int reviveCount;
	public Transform popupRoot;
	private ShopManager shop;
	public int liveCountToGive;
	public int update;
	public ShowBuyRevivePopup()
	{
		liveCountToGive = 3;
		update = 1;
	}
	public virtual void Start()
	{
		shop = ShopManager.Instance();
		// If the first store read throws, the component removes itself, so Update never runs with
		// a missing count.
		try
		{
			reviveCount = shop.GetQuantityFromShop(ShopManager.ShopID.RespawnLives);
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			Destroy(this);
			return;
		}
		// Gives lives once per value of update. On a fresh install the saved value defaults to 0
		// and update is 1, so 3 lives are given and 1 is stored. Later launches give nothing until
		// update is raised, for example to 2.
		var savedUpdate = PlayerPrefs.GetInt("ReviveUpdate", 0);
		if (savedUpdate != update)
		{
			savedUpdate = update;
			// The new marker is saved before Give is called, so a failing grant is not retried on
			// the next launch.
			PlayerPrefs.SetInt("ReviveUpdate", savedUpdate);
			PlayerPrefs.Save();
			shop.Give(ShopManager.ShopID.RespawnLives, liveCountToGive);
		}
		reviveCount = shop.GetQuantityFromShop(ShopManager.ShopID.RespawnLives);
		reviveCountText.text = reviveCount.ToString();
	}
	public virtual void Update()
	{
		// Polls the store every frame so the label follows lives bought or spent elsewhere.
		reviveCount = shop.GetQuantityFromShop(ShopManager.ShopID.RespawnLives);
		reviveCountText.text = reviveCount.ToString();
	}
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		GameObject popup = Instantiate(Resources.Load("RevivePopup")) as GameObject;
		// The popup is loaded from Resources and attached under popupRoot. Its local transform is
		// reset so it sits at the root's origin with the root's rotation and scale.
		popup.transform.parent = popupRoot;
		popup.transform.localPosition = Vector3.zero;
		popup.transform.localRotation = Quaternion.identity;
		popup.transform.localScale = Vector3.one;
	}
}
[Serializable]
public class ShowIfActive : MonoBehaviour
{
	public GameObject mainObject;
	public GameObject objectToshow;
	public ShowIfActive()
	{
	}
	public virtual void Update()
	{
		// Mirrors the main object's own active flag (activeSelf), not whether it is active in the
		// hierarchy.
		objectToshow.SetActive(mainObject.activeSelf);
	}
}
[Serializable]
public class ShowIntersitial : MonoBehaviour
{
	private AdMobController controller;
	[NonSerialized]
	public static bool showAd;
	public ShowIntersitial()
	{
	}
	static ShowIntersitial()
	{
	}
	public virtual void Start()
	{
		// showAd is checked only once, at Start. Without it the controller stays null and Update
		// does nothing.
		if (showAd)
		{
			controller = (AdMobController)FindObjectOfType(typeof(AdMobController));
		}
	}
	public virtual void Update()
	{
		if (controller != (AdMobController)null)
		{
			// Polls every frame until an interstitial is ready, shows it once, and then removes
			// this component.
			if (controller.IsInterstitialReady())
			{
				controller.DisplayInterstitial();
				Destroy(this);
			}
		}
	}
}
[Serializable]
public class SimpleCameraMove : MonoBehaviour
{
	public float moveSpeed;
	public float lookSpeed;
	public SimpleCameraMove()
	{
		moveSpeed = 5.0f;
		lookSpeed = 5.0f;
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// Movement is scaled by deltaTime, but mouse look is not, so the turn per frame depends
		// only on mouse movement.
		float step = moveSpeed * Time.deltaTime;
		transform.Translate(new Vector3(Input.GetAxis("Horizontal") * step, 0.0f, Input.GetAxis("Vertical") * step));
		float yaw = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * lookSpeed;
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y = yaw;
		transform.localEulerAngles = localEulerAngles;
		// The Mouse Y input is subtracted because a positive x angle pitches down. Moving the
		// mouse up therefore tilts the view up.
		float pitch = transform.localEulerAngles.x - Input.GetAxis("Mouse Y") * lookSpeed;
		localEulerAngles = transform.localEulerAngles;
		localEulerAngles.x = pitch;
		transform.localEulerAngles = localEulerAngles;
	}
}
[Serializable]
public class Smiglo : MonoBehaviour
{
	public Smiglo()
	{
	}
	public virtual void Update()
	{
		if (Settings.pause) return;
		// The spin rate depends on how far the forward axis points up. Pointing straight up gives
		// 150 × 2.6 = 390 degrees per second, level gives 240, and straight down gives 90.
		float speed = 150 * (1.6f + Vector3.Dot(transform.forward, Vector3.up));
		float angle = transform.localEulerAngles.z + speed * Time.deltaTime;
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.z = angle;
		transform.localEulerAngles = localEulerAngles;
	}
}
[Serializable]
public class CannonAudio : MonoBehaviour
{
	public AudioSource shootingAudio;
	public AudioSource realoadingAudio;
	public AudioSource emptyAmmoAudio;
	public Cannon cannon;
	private bool isEmptyReady;
	public CannonAudio()
	{
		isEmptyReady = true;
	}
	public virtual void Awake()
	{
		// With sound off the component removes itself. Otherwise it falls back to a Cannon on the
		// same object if none is assigned.
		if (Settings.GetSound())
		{
			if (cannon == (Cannon)null)
			{
				cannon = (Cannon)GetComponent(typeof(Cannon));
			}
		}
		else
		{
			Destroy(this);
		}
	}
	public virtual void Update()
	{
		// Stays silent for the first second after a level load.
		if (Time.timeSinceLevelLoad < 1.0f) return;
		if ((bool)shootingAudio)
		{
			var shouldShoot = cannon.IsShootingAudio() && !Settings.pause;
			// Play or Stop is called only when the wanted state differs from the current one, so
			// looping clips are not restarted every frame.
			if (shootingAudio.isPlaying != shouldShoot)
			{
				if (shouldShoot)
				{
					shootingAudio.Play();
				}
				else
				{
					shootingAudio.Stop();
				}
			}
		}
		if ((bool)realoadingAudio)
		{
			var shouldReload = cannon.IsReloadingAudio() && !Settings.pause;
			if (realoadingAudio.isPlaying != shouldReload)
			{
				if (shouldReload)
				{
					realoadingAudio.Play();
				}
				else
				{
					realoadingAudio.Stop();
				}
			}
		}
		if ((bool)emptyAmmoAudio)
		{
			// Acts as a latch. The empty sound plays once when ammo reaches 0 and re-arms only
			// after ammo becomes nonzero again.
			if (cannon.ammo == 0)
			{
				if (isEmptyReady)
				{
					emptyAmmoAudio.Play();
					isEmptyReady = false;
				}
			}
			else
			{
				isEmptyReady = true;
			}
		}
	}
}
[Serializable]
public class EngineAudio : MonoBehaviour
{
	public Airplane airplane;
	public AudioSource engineAudio;
	public AudioSource downAudio;
	public AudioSource offAudio;
	private bool isOffReady;
	private float soundDump;
	public float targetVolume;
	private float volumeSpeed;
	private float currVolume;
	public EngineAudio()
	{
		isOffReady = true;
		soundDump = 0.5f;
		targetVolume = 1.0f;
		volumeSpeed = 1.0f;
	}
	public virtual void Awake()
	{
		if (Settings.GetSound())
		{
			if (airplane == (Airplane)null)
			{
				airplane = (Airplane)GetComponent(typeof(Airplane));
			}
		}
		else
		{
			if ((bool)engineAudio)
			{
				engineAudio.Stop();
			}
			Destroy(this);
		}
	}
	public virtual void Update()
	{
		if ((bool)engineAudio)
		{
			// The engine volume ramps up from 0 by volumeSpeed per second, capped at targetVolume.
			// With the defaults it reaches 1 after one second.
			currVolume += Time.deltaTime * volumeSpeed;
			currVolume = Mathf.Min(currVolume, targetVolume);
			engineAudio.volume = currVolume;
			var enginePlaying = airplane.EngineAudio() && !Settings.pause;
			if (engineAudio.isPlaying != enginePlaying)
			{
				if (enginePlaying)
				{
					engineAudio.Play();
				}
				else
				{
					engineAudio.Stop();
				}
			}
		}
		if ((bool)downAudio)
		{
			var goingDown = (airplane.GoingDown() && !Settings.pause) && Time.timeSinceLevelLoad > 1.0f;
			if (!downAudio.isPlaying)
			{
				if (goingDown)
				{
					downAudio.Play();
				}
			}
			if (goingDown)
			{
				downAudio.volume = 1.0f;
			}
			else
			{
				// When no longer going down, the sound fades by soundDump per second (from 1 to 0
				// in 2 seconds) and stops once the volume reaches 0.
				downAudio.volume = downAudio.volume - Time.deltaTime * soundDump;
				if (!(downAudio.volume > 0)) downAudio.Stop();
			}
		}
		if ((bool)offAudio)
		{
			// Plays the engine-off sound once each time the engine turns off, then re-arms when it
			// turns back on.
			if (!airplane.IsEngineOn())
			{
				if (isOffReady)
				{
					offAudio.Play();
					isOffReady = false;
				}
			}
			else
			{
				isOffReady = true;
			}
		}
	}
}
[Serializable]
public class GlobalAudio : MonoBehaviour
{
	[NonSerialized]
	public static GlobalAudio instance;
	public AudioSource[] audioSources;
	public GlobalAudio()
	{
	}
	public virtual void Awake()
	{
		// The most recent Awake wins, so there should be one GlobalAudio per scene.
		instance = this;
	}
	public virtual void Play(SOUND_ID sound)
	{
		if (Settings.GetSound())
		{
			// The SOUND_ID value indexes audioSources directly, so the array order in the
			// inspector must match the enum.
			audioSources[(int)sound].Play();
		}
	}
}
[Serializable]
public class PlayMusic : MonoBehaviour
{
	public AudioSource[] audioSources;
	[NonSerialized]
	public static PlayMusic instance;
	private float currVolume;
	private float volumeSpeed;
	public PlayMusic()
	{
		volumeSpeed = 0.5f;
	}
	public virtual void Awake()
	{
		instance = this;
	}
	public virtual void Start()
	{
		Play();
	}
	public virtual void Play()
	{
		if (!Settings.GetMusic()) return;
		Debug.Log("Music - Play");
		// Picks one random track when music is enabled in Settings.
		audioSources[UnityEngine.Random.Range(0, audioSources.Length)].Play();
	}
	public virtual void Stop()
	{
		for (var i = 0; i < audioSources.Length; i++)
		{
			audioSources[i].Stop();
		}
	}
	public virtual void Update()
	{
		// Fades every source from 0 to 1 at 0.5 per second (about 2 seconds) and stops adjusting
		// once it reaches 1.
		if (!(currVolume < 1.0f)) return;
		currVolume += Time.deltaTime * volumeSpeed;
		currVolume = Mathf.Min(1.0f, currVolume);
		for (var i = 0; i < audioSources.Length; i++)
		{
			audioSources[i].volume = currVolume;
		}
	}
}
[Serializable]
public class SpawnLighting : MonoBehaviour
{
	public float minTime;
	public float maxTime;
	public GameObject[] prefabs;
	public Transform[] places;
	public SpawnLighting()
	{
		minTime = 5.0f;
		maxTime = 10.0f;
	}
	public virtual void Start()
	{
		StartCoroutine(Spawn());
	}
	public virtual IEnumerator Spawn()
	{
		while (true)
		{
			// Loops for the life of the object. Float Range includes both limits, so the waits run
			// from minTime to maxTime inclusive. Spawned objects are not parented.
			yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(minTime, maxTime));
			Transform place = places[UnityEngine.Random.Range(0, places.Length)];
			Instantiate(prefabs[UnityEngine.Random.Range(0, prefabs.Length)], place.position, place.rotation);
		}
	}
}
[Serializable]
public class SpawnRandomPrefab : MonoBehaviour
{
	public GameObject[] prefabs;
	public SpawnRandomPrefab()
	{
	}
	public virtual void Awake()
	{
		// Nothing spawns for an empty array. Otherwise Random.value ≥ 0.5 gives about a 50%
		// chance, and a null entry that gets picked is skipped.
		if (prefabs.Length == 0 || !(UnityEngine.Random.value >= 0.5f)) return;
		GameObject prefab = prefabs[UnityEngine.Random.Range(0, prefabs.Length)];
		if (prefab != (Object)null)
		{
			GameObject spawned = (GameObject)Instantiate(prefab, transform.position, transform.rotation);
			spawned.transform.parent = transform;
		}
	}
}
[Serializable]
public class AddToPlaneManager : MonoBehaviour
{
	public AddToPlaneManager()
	{
	}
	public virtual void Start()
	{
		// Registers the Targetable on this same object. This happens in Start, after every
		// object's Awake has run.
		PlanesManager.instance.AddPlane((Targetable)GetComponent(typeof(Targetable)));
	}
}
[Serializable]
public class AirplaneBoyance : MonoBehaviour
{
	public float rotationAmplitude;
	public float rotationSpeed;
	private float rotationProgress;
	public Airplane airplane;
	public AirplaneBoyance()
	{
		rotationAmplitude = 10.0f;
		rotationSpeed = 1.0f;
	}
	public virtual void Update()
	{
		rotationProgress += Time.deltaTime;
		// Sways the joystick x value as a sine wave. With amplitude 10 and speed 1 it ranges from
		// -10 to 10 with a period of about 6.28 seconds, and y stays at 0.
		airplane.SetJoystick(new Vector2(rotationAmplitude * Mathf.Sin(rotationSpeed * rotationProgress), 0));
	}
}
