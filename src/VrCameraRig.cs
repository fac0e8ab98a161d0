/*
 * Sets up a stereo camera pair and its calibration. If Settings turns 3D off, Start destroys the
 * component; otherwise each camera either renders into a 512 by 512 texture shown on a lens mesh
 * under LeftEye or RightEye, or the screen is split into halves and the lens objects are
 * destroyed. Calibration is read from PlayerPrefs when its stored marker matches versionNum, or
 * else the eye offset is derived from the physical screen width. Every setter funnels into
 * UpdateCameras, which repositions the cameras, shifts projections or lens meshes, refreshes the
 * readout and saves everything back.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class VrCameraRig : MonoBehaviour
{
	
	/// <summary>
	/// Saved calibration is loaded only when its stored marker equals this value; any other value
	/// falls back to computed defaults.
	/// </summary>
	private int versionNum = 7;
	public bool distortionCorrection;
	public Camera pCameraL;
	public Camera pCameraR;
	public Transform LeftEye;
	public Transform RightEye;
	public float distortion = 1.0f;
	public float FOV = 60.0f;
	public float eyeOffset;
	public float eyeDistance = 0.064f;
	public float neckToEyeUp = 0.2f;
	public float neckToEyeFront = 0.3f;
	public bool showParams = true;
	public TextMesh gui;
	public virtual void Start()
	{
		if (!Settings.mode3D)
		{
			Destroy(this);
			return;
		}
		// Without both lens objects the rig uses plain split-screen.
		if (LeftEye == null || RightEye == null)
		{
			distortionCorrection = false;
		}
		Debug.Log(RuntimeServices.op_Addition("Distortion correction: ", distortionCorrection));
		if (distortionCorrection)
		{
			int resXr = 512;
			Debug.Log(RuntimeServices.op_Addition("Render texture create res: ", resXr));
			if (pCameraL)
			{
				RenderTexture rtL = new RenderTexture(resXr, resXr, 24, RenderTextureFormat.ARGB32);
				rtL.Create();
				pCameraL.targetTexture = rtL;
				// A square aspect matches the square render texture.
				pCameraL.aspect = 1.0f;
				Material mL = ((MeshRenderer)LeftEye.FindChild("default").GetComponent(typeof(MeshRenderer))).materials[0];
				mL.mainTexture = rtL;
			}
			if (pCameraR)
			{
				RenderTexture rtR = new RenderTexture(resXr, resXr, 24, RenderTextureFormat.ARGB32);
				rtR.Create();
				pCameraR.targetTexture = rtR;
				pCameraR.aspect = 1.0f;
				Material mR = ((MeshRenderer)RightEye.FindChild("default").GetComponent(typeof(MeshRenderer))).materials[0];
				mR.mainTexture = rtR;
			}
			// A zero change applies the current distortion to both lens meshes.
			ChangeDistortion(0);
		}
		else
		{
			if (pCameraL != null)
			{
				pCameraL.rect = new Rect(0, 0, 0.5f, 1);
			}
			if (pCameraR != null)
			{
				pCameraR.rect = new Rect(0.5f, 0, 0.5f, 1);
			}
			if (LeftEye != null)
			{
				Destroy(LeftEye.gameObject);
			}
			if (RightEye != null)
			{
				Destroy(RightEye.gameObject);
			}
		}
		// Physical width in mm is 25.4 times pixels over dpi, clamped to 70 to 150; 1920 px at 400
		// dpi gives 121.92, truncated to 121.
		screenWmm = (int)Mathf.Clamp((25.4f * Screen.width) / Screen.dpi, 70, 150);
		if (PlayerPrefs.HasKey("VR-Camera-CallibrationDone") && (PlayerPrefs.GetInt("VR-Camera-CallibrationDone") == versionNum))
		{
			LoadData();
		}
		else
			CalulateEyeOffset();
		UpdateCameras();
	}
	
	private bool mono;
	private int screenWmm;
	public virtual void CalulateEyeOffset()
	{
		// Compares twice the eye distance in mm with the screen width; 0.064 m on a 121 mm screen
		// gives (128 - 121) / 121, about 0.058.
		eyeOffset = ((2000 * eyeDistance) - screenWmm) / screenWmm;
	}
	
	public virtual void LoadData()
	{
		FOV = PlayerPrefs.GetFloat("VR-Camera-FOV");
		eyeOffset = PlayerPrefs.GetFloat("VR-Camera-eyeOffset");
		eyeDistance = PlayerPrefs.GetFloat("VR-Camera-eyeDistance");
		distortion = PlayerPrefs.GetFloat("VR-Camera-distortion");
		mono = (PlayerPrefs.GetInt("VR-Camera-Mode") > 0 ? true : false);
	}
	
	public virtual void SaveData()
	{
		PlayerPrefs.SetInt("VR-Camera-CallibrationDone", versionNum);
		PlayerPrefs.SetFloat("VR-Camera-FOV", FOV);
		PlayerPrefs.SetFloat("VR-Camera-eyeOffset", eyeOffset);
		PlayerPrefs.SetFloat("VR-Camera-eyeDistance", eyeDistance);
		PlayerPrefs.SetFloat("VR-Camera-distortion", distortion);
		PlayerPrefs.SetInt("VR-Camera-Mode", (mono != true ? 0 : 1));
	}
	
	public virtual void UpdateCameras()
	{
		if (pCameraL != null)
		{
			// Resetting first makes the shift below apply to a fresh matrix, so repeated calls do
			// not add up.
			pCameraL.ResetProjectionMatrix();
			pCameraL.fieldOfView = FOV;
			if (mono)
			{
				pCameraL.transform.localPosition = new Vector3(0, neckToEyeUp, neckToEyeFront);
			}
			else
			{
				// The two cameras sit eyeDistance apart, half on each side of centre; mono puts
				// both at the centre.
				pCameraL.transform.localPosition = new Vector3(- eyeDistance / 2, neckToEyeUp, neckToEyeFront);
			}
			if (distortionCorrection)
			{
				if (LeftEye != null)
				{
					{
						Vector3 temp_Euler = LeftEye.localPosition;
						// Each lens mesh moves outward by a tenth of the offset from 0.82.
						temp_Euler.x = - 0.82f - (eyeOffset * 0.1f);
						LeftEye.localPosition = temp_Euler;
					}
				}
			}
			else
			{
				moveProjectionMatrix(pCameraL, eyeOffset);
			}
		}
		if (pCameraR != null)
		{
			pCameraR.ResetProjectionMatrix();
			pCameraR.fieldOfView = FOV;
			if (mono)
			{
				pCameraR.transform.localPosition = new Vector3(0, neckToEyeUp, neckToEyeFront);
			}
			else
			{
				pCameraR.transform.localPosition = new Vector3(eyeDistance / 2, neckToEyeUp, neckToEyeFront);
			}
			if (distortionCorrection)
			{
				if (RightEye != null)
				{
					{
						Vector3 temp_Euler = RightEye.localPosition;
						temp_Euler.x = 0.82f + (eyeOffset * 0.1f);
						RightEye.localPosition = temp_Euler;
					}
				}
			}
			else
			{
				// The right camera gets the negated offset, so the two shifts mirror each other.
				moveProjectionMatrix(pCameraR, - eyeOffset);
			}
		}
		if (showParams && gui != null)
		{
			gui.text = "Look on button for 1 sec \nto change param.\n";
			gui.text = RuntimeServices.op_Addition(gui.text, "Set your physical eyes distance \n\n");
			gui.text = RuntimeServices.op_Addition(gui.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("FOV ", FOV), "\n"));
			int eyeDistMM = (int)(eyeDistance * 1000);
			gui.text = RuntimeServices.op_Addition(gui.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("Eyes dist ", eyeDistMM), " mm\n"));
			if (mono)
			{
				gui.text = RuntimeServices.op_Addition(gui.text, "Mode: 2D\n");
			}
			else
			{
				gui.text = RuntimeServices.op_Addition(gui.text, "Mode: 3D\n");
			}
			// Shows the offset times 100, truncated; 0.058 shows as 5.
			int eyeOffsetMM = (int)(eyeOffset * 100);
			gui.text = RuntimeServices.op_Addition(gui.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Screen ", screenWmm), "mm  offset "), eyeOffsetMM));
			gui.gameObject.SetActive(true);
		}
		if (!showParams && gui != null)
		{
			gui.gameObject.SetActive(false);
		}
		// Every update is saved, with versionNum as the marker, so Start reloads it next time.
		SaveData();
	}
	
	public virtual void SwitchMono()
	{
		mono = (mono != true ? true : false);
		UpdateCameras();
	}
	
	public virtual void Mode2D()
	{
		mono = true;
		UpdateCameras();
	}
	
	public virtual void Mode3D()
	{
		mono = false;
		UpdateCameras();
	}
	
	public virtual void SetFov(float f)
	{
		// FOV stays between 40 and 110 degrees.
		FOV = Mathf.Clamp(f, 40, 110);
		UpdateCameras();
	}
	
	public virtual void ChangeFov(float f)
	{
		SetFov(FOV + f);
	}
	
	public virtual void ChangeOffset(float f)
	{
		eyeOffset = Mathf.Clamp(eyeOffset + f, - 0.8f, 0.8f);
		UpdateCameras();
	}
	
	public virtual void ChangeIPD(float f)
	{
		// f maps linearly from 52 mm at 0 to 78 mm at 1, so 0.5 gives 65 mm. Changes under 1 mm
		// are ignored, and a change recomputes eyeOffset, replacing any manual offset.
		float newValue = Mathf.Clamp(0.052f + (f * 0.026f), 0.052f, 0.078f);
		if (Mathf.Abs(newValue - eyeDistance) > 0.001f)
		{
			eyeDistance = newValue;
			CalulateEyeOffset();
			UpdateCameras();
		}
	}
	
	public virtual void moveProjectionMatrix(Camera cam, float offset)
	{
		Matrix4x4 m = cam.projectionMatrix;
		// m02 shifts the projection centre sideways without moving the camera.
		m.m02 = m.m02 + offset;
		cam.projectionMatrix = m;
	}
	
	public virtual void ChangeDistortion(float f)
	{
		
		// Distortion is kept between 0 and 1.5. Each lens mesh is scaled by 1 + d, and the texture
		// is tiled by 1 + d with offset -d/2 so it stays centred; d = 0.5 gives scale 1.5, tiling
		// 1.5 and offset -0.25.
		distortion = Mathf.Clamp(distortion + f, 0, 1.5f);
		
		float sc = 1 + distortion;
		// Uses both LeftEye and RightEye, which Start guarantees before calling this in the
		// correction branch.
		Transform c = LeftEye.FindChild("default");
		c.transform.localScale = new Vector3(sc, sc, sc);
		Material m = ((MeshRenderer)c.GetComponent(typeof(MeshRenderer))).materials[0];
		m.mainTextureOffset = new Vector2(- distortion / 2, - distortion / 2);
		m.mainTextureScale = new Vector2(1 + distortion, 1 + distortion);
		
		c = RightEye.FindChild("default");
		c.transform.localScale = new Vector3(sc, sc, sc);
		m = ((MeshRenderer)c.GetComponent(typeof(MeshRenderer))).materials[0];
		m.mainTextureOffset = new Vector2(- distortion / 2, - distortion / 2);
		m.mainTextureScale = new Vector2(1 + distortion, 1 + distortion);
	}
}
