using UnityEngine;

/// <summary>
/// Camer 2D.
/// Ovde se obezbedjuje konzistenknost Cam ere u 2D tako da se obezbedjuju sve potrebne informacije za pozicioniranje Game Objekata u svet igrice
/// </summary>
public class Camera2D : MonoBehaviour {
	/// <summary>
	/// Camera view refrenca za lako pozivanje Camere
	/// </summary>
	public static Camera2D Instance;
	/// <summary>
	/// Pozicija Camere na ekranu
	/// </summary>
	public enum Position {
		/// <summary>
		/// The values run bottom row first. GameObject2D.ScreenPoint runs top row first, so never
		/// convert between them by number.
		/// </summary>
		ButtomLeft=0,
		ButtomCenter=1,
		ButtomRight=2,
		MiddleLeft=3,
		MiddleCenter=4,
		MiddleRight=5,
		TopLeft=6,
		TopCenter=7,
		TopRight=8
	};
	/// <summary>
	/// Pozicija Camere
	/// </summary>
	public Position pivot;
	/// <summary>
	/// Odnos Sirine i Visine screen-a
	/// </summary>
	public enum ScreenRatio {
		/// <summary>
		/// Other covers every ratio GetAspectRatio does not recognise.
		/// </summary>
		Other=0,
		r3_2,
		r4_3,
		r5_4,
		r16_9,
		r16_10
	}
	/// <summary>
	/// Pixels Per Unit
	/// </summary>
	public int PPU = 100;
	/// <summary>
	/// Far clip plane
	/// </summary>
	public int depthCamera = 100; 
	private ScreenRatio _ratio;
	private Size _screen2D;
	private Size _screenSizeInUnits;
	private Vector3 _bl,_bc,_br,
	_ml, _mc, _mr,
	_tl, _tc,_tr;

	/// <summary>
	/// The size of the screen in the 2D space
	/// </summary>
	/// <value>
	/// The screen size in 2D.
	/// </value>
	public Size Screen2D {
		get {
			return _screen2D;
		}
	}
	
	/// <summary>
	/// Size of the screen expresed in Units
	/// </summary>
	/// <value>
	/// The size of the screen in units.
	/// </value>
	public Size ScreenSizeInUnits {
		get {
			return _screenSizeInUnits;
		}
	}
	
	/// <summary>
	/// Odnos duzine i sirine screena
	/// </summary>
	/// <value>
	/// The screen ratio.
	/// </value>
	public ScreenRatio Ratio {
		get {
			return _ratio;
		}
	}

	/// <summary>
	/// Buttom left corner of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _bl.
	/// </value>
	public Vector3 ButtomLeft {
		get {
			return _bl;
		}
	}
	/// <summary>
	/// Buttom center point of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _bc.
	/// </value>
	public Vector3 ButtomCenter {
		get {
			return _bc;
		}
	}
	/// <summary>
	/// Buttom right corner of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _br.
	/// </value>
	public Vector3 ButtomRight {
		get {
			return _br;
		}
	}
	/// <summary>
	/// Centered left edge of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _ml.
	/// </value>
	public Vector3 MiddleLeft {
		get {
			return _ml;
		}
	}
	/// <summary>
	/// Centered center of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _mc.
	/// </value>
	public Vector3 MiddleCenter {
		get {
			return _mc;
		}
	}
	/// <summary>
	/// Centered right edge of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _mr.
	/// </value>
	public Vector3 MiddleRight {
		get {
			return _mr;
		}
	}
	/// <summary>
	/// Top left corner of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _tl.
	/// </value>
	public Vector3 TopLeft {
		get {
			return _tl;
		}
	}
	/// <summary>
	/// Top center point of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _tc.
	/// </value>
	public Vector3 TopCenter {
		get {
			return _tc;
		}
	}
	/// <summary>
	/// Top right corner of camera in Worldspace
	/// </summary>
	/// <value>
	/// The _tr.
	/// </value>
	public Vector3 TopRight {
		get {
			return _tr;
		}
	}
	/// <summary>
	/// GameObject2D.SetScale and SetPosition return early while Instance is null, so this must run
	/// before they do.
	/// </summary>
	private void Awake() {
		Instance=this;
		_screen2D=new Size(UnityEngine.Screen.width,UnityEngine.Screen.height);
		Common();
	}
	/// <summary>
	/// In the editor this sizes from the Game view and rebuilds every gizmo pass, so changes to PPU
	/// or pivot show at once.
	/// </summary>
	void OnDrawGizmos() {
		Instance=this;
		_screen2D=new Size((int)GetMainGameViewSize().x,(int)GetMainGameViewSize().y);
		Common();
		Gizmos.DrawIcon(_bl,"point.png",false);
		Gizmos.DrawIcon(_bc,"point.png",false);
		Gizmos.DrawIcon(_br,"point.png",false);
		Gizmos.DrawIcon(_ml,"point.png",false);
		Gizmos.DrawIcon(_mc,"point.png",false);
		Gizmos.DrawIcon(_mr,"point.png",false);
		Gizmos.DrawIcon(_tl,"point.png",false);
		Gizmos.DrawIcon(_tc,"point.png",false);
		Gizmos.DrawIcon(_tr,"point.png",false);
		Gizmos.color=Color.green;
		Gizmos.DrawLine(_bl,_br);
		Gizmos.DrawLine(_br,_tr);
		Gizmos.DrawLine(_tr,_tl);
		Gizmos.DrawLine(_tl,_bl);
	}
	void Common() {
		name="Camera2D";		
		camera.orthographic=true;
		camera.farClipPlane=depthCamera;
		// Half the visible height in units. For example, 1000 px at PPU 100 gives 5.
		camera.orthographicSize=_screen2D.Height / (2 * PPU);
		// The reference points lie between the world origin and (width, height) in units, not
		// around the camera. For example, 2000 px wide at PPU 100 puts _bc at x 10 and _br at x
		// 20.
		_bl=Vector3.zero;
		_bc=new Vector3(_screen2D.Width/2/PPU,0);
		_br=new Vector3(_screen2D.Width/PPU,0);
		_ml=new Vector3(0,_screen2D.Height/2/PPU);
		_mc=new Vector3(_screen2D.Width/2/PPU,_screen2D.Height/2/PPU);
		_mr=new Vector3(_screen2D.Width/PPU,_screen2D.Height/2/PPU);
		_tl=new Vector3(0,_screen2D.Height/PPU);
		_tc=new Vector3(_screen2D.Width/2/PPU,_screen2D.Height/PPU);
		_tr=new Vector3(_screen2D.Width/PPU,_screen2D.Height/PPU);
		// Pivots with no case here, ButtomRight among them, leave the camera where it is.
		switch(pivot) {
		case Position.ButtomLeft:
			// Centring on _mc makes the view cover exactly the box from _bl to _tr.
			transform.position=new Vector3(_mc.x,_mc.y,-depthCamera);
			break;
		case Position.ButtomCenter:
			// Reads Camera.main, which matches this camera's size only when this is the main
			// camera.
			transform.position=new Vector3(0,Camera.main.orthographicSize,-depthCamera);
			break;
		case Position.ButtomRight:
			break;
		case Position.MiddleCenter:
			// Uses a fixed z of -10 rather than depthCamera.
			transform.position=new Vector3(0,0,-10);
			break;
		case Position.TopCenter:
			transform.position=new Vector3(0,-Camera.main.orthographicSize,-depthCamera);
			break;
		}
		// Equals width/PPU by height/PPU, the same box the points above describe.
		_screenSizeInUnits=new Size(Vector3.Distance(_bl,_br),Vector3.Distance(_bl,_tl));
		_ratio=GetAspectRatio();
	}
	public Vector2 GetMainGameViewSize() {
		// Editor-only type. In a player build the lookup returns null, so call this only in the
		// editor.
		System.Type gameView = System.Type.GetType("UnityEditor.GameView,UnityEditor");
		System.Reflection.MethodInfo getSize = gameView.GetMethod("GetSizeOfMainGameView",System.Reflection.BindingFlags.NonPublic | 						System.Reflection.BindingFlags.Static);
		return (Vector2) getSize.Invoke(null,null);
	}
	ScreenRatio GetAspectRatio() {
		float aspect = _screen2D.Width / _screen2D.Height;
		// Printed with a dot whatever the device's locale, as the prefixes below are written.
		string ratio = aspect.ToString(System.Globalization.CultureInfo.InvariantCulture);
		// Guards Substring against short strings. A whole ratio such as 2 prints as "2" and
		// becomes Other.
		if (ratio.Length < 3) {
			return ScreenRatio.Other;
		}
		// Classifies by the first three characters, so any ratio printing as 1.5x, for example
		// 1.55, counts as r3_2.
		if (ratio.Substring (0, 3) == "1.5") {
			return ScreenRatio.r3_2;
		} else if (ratio.Substring (0, 3) == "1.3") {
			return ScreenRatio.r4_3;
		} else if (ratio.Substring (0, 3) == "1.2") {
			return ScreenRatio.r5_4;
		} else if (ratio.Substring (0, 3) == "1.7") {
			return ScreenRatio.r16_9;
		} else if (ratio.Substring (0, 3) == "1.6") {
			return ScreenRatio.r16_10;
		} else {
			return ScreenRatio.Other;
		}
	}
}
