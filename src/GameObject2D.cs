using UnityEngine;

/// <summary>
/// Game object2D.
/// Ovde se obezbedjuju sve kontrole kada se radi o konzistentnosti sa resolucijom ekrana.
/// </summary>
public class GameObject2D : MonoBehaviour {
	/// <summary>
	/// Po posmatranom odnosu, sto estiranje 
	/// </summary>
	public enum Constrain {
		/// <summary>
		/// Height and Width scale both axes by one screen/default ratio. FitToScreen scales each
		/// axis on its own, and None keeps a scale of one.
		/// </summary>
		None=0,
		FitToScreen,
		Width,
		Height
	}
	/// <summary>
	/// The constrain.
	/// </summary>
	public Constrain constrain = Constrain.Height;
	/// <summary>
	/// Tacka ekrana za koju se vezuje pozicija
	/// </summary>
	public enum ScreenPoint {
		/// <summary>
		/// Numbering starts top-left, the reverse of Camera2D.Position.
		/// </summary>
		TopLeft=0,
		TopCenter=1,
		TopRight=2,
		MiddleLeft=3,
		MiddleCenter=4,
		MiddleRight=5,
		ButtomLeft=6,
		ButtomCenter=7,
		ButtomRight=8
	}
	/// <summary>
	/// The screen point.
	/// </summary>
	public ScreenPoint screenPoint = ScreenPoint.MiddleCenter;
	/// <summary>
	/// The offset scale.
	/// </summary>
	public int offsetScale;
	/// <summary>
	/// The offset position.
	/// </summary>
	public Vector2 offsetPosition;
	/// <summary>
	/// The _pixels per unit.
	/// </summary>
	public int _pixelsPerUnit=100;
	/// <summary>
	/// The default width.
	/// </summary>
	public int defaultWidth=1920;
	/// <summary>
	/// The default height.
	/// </summary>
	public int defaultHeight=1080;
	/// <summary>
	/// The width of the item.
	/// </summary>
	public int itemWidth=-1;
	/// <summary>
	/// The height of the item.
	/// </summary>
	public int itemHeight=-1;
	Size sizePx;
	/// <summary>
	/// Pixel size after scaling, set by SetScale and copied into itemWidth/itemHeight by Awake.
	/// </summary>
	Size cSizePx;
	private bool _resize=true;
	private bool _reposition=true;
	public enum EType {
		Parent=0,
		Child
	}
	EType _type;
	bool _isEditorPlayable;
	/// <summary>
	/// Da li je disabled gameObject
	/// </summary>
	/// <value>
	/// <c>true</c> if enable; otherwise, <c>false</c>.
	/// </value>
	public bool Enable {
		get {
			// With no Collider2D the getter reports false and the setter only warns.
			if(collider2D==null) {
				Debug.LogWarning("Button "+name+" dosen't have collider.");
				return false;
			}
			return collider2D.enabled;
		}
		set {
			if(collider2D==null) {
				Debug.LogWarning("Button "+name+" dosen't have collider.");
				return;
			}
			collider2D.enabled=value;
		}
	}
	/// <summary>
	/// Transparentnost od 0 do 1
	/// </summary>
	/// <value>
	/// The opacity.
	/// </value>
	public float Opacity {
		get{ 
			return GetComponent<SpriteRenderer>().color.a;
		}
		set {
			// Resets the colour to white, so any tint is lost when opacity is set.
			GetComponent<SpriteRenderer>().color=new Color(1,1,1,value);
		}
	}
	/// <summary>
	/// Da li je enable Da li se vidi game object i da li se sa njim moze interaktovati
	/// </summary>
	/// <value>
	/// The enable.
	/// </value>
	public bool Active {
		get {
			return gameObject.activeSelf;
		}
		set {
			gameObject.SetActive(value);
		}
	}
	private Vector2 _startPosition;
	/// <summary>
	/// Pocetna pozicija Game Objekta !2D
	/// </summary>
	/// <value>
	/// The start position.
	/// </value>
	public Vector2 StartPosition {
		get {
			return _startPosition;
		}
	}
	private Vector3 _startPosition3D;
	/// <summary>
	/// Pocetna pozicija Game Objekta u 3D
	/// </summary>
	/// <value>
	/// The start position3 d.
	/// </value>
	public Vector3 StartPosition3D {
		get {
			return _startPosition3D;
		}
	}
	private Vector3 _startScale;
	public Vector3 StartScale {
		get {
			return _startScale;
		}
		set {
			_startScale = value;
		}
	}
	/// <summary>
	/// Current Position of Game Object in 2D units
	/// </summary>
	/// <value>
	/// The position.
	/// </value>
	public Vector2 Position {
		get {
			// Units times PPU. For example, x 2.5 at 100 gives 250 px.
			return new Vector2(transform.position.x*_pixelsPerUnit,transform.position.y*_pixelsPerUnit);
		}
		set {
			transform.position=new Vector3(value.x/_pixelsPerUnit,value.y/_pixelsPerUnit,transform.position.z);
		}
	}
	/// <summary>
	/// Current Position X of Game Object in pixels
	/// </summary>
	/// <value>
	/// The x.
	/// </value>
	public float X {
		get {
			return Position.x;
		}
		set {
			Position=new Vector2(value,Position.y);
		}
	}
	/// <summary>
	/// Current Position Y of Game Object in pixels
	/// </summary>
	/// <value>
	/// The y.
	/// </value>
	public float Y {
		get {
			return Position.y;
		}
		set {
			Position=new Vector2(Position.x,value);
		}
	}
	/// <summary>
	/// Scale of the current Game Object in pixel resolution
	/// </summary>
	/// <value>
	/// The scale.
	/// </value>
	public Size Scale {
		get {
			return new Size(transform.localScale.x*_pixelsPerUnit,transform.localScale.y*_pixelsPerUnit);
		}
	}
	/// <summary>
	/// Width of the Game Object in pixels.
	/// </summary>
	/// <value>
	/// The width.
	/// </value>
	public float Width {
		get {
			return itemWidth;
		}
		set {
			// Scale is the requested pixels over itemWidth. For example, itemWidth 200 and value
			// 100 gives x scale 0.5.
			transform.localScale=new Vector3(value/itemWidth,transform.localScale.y,1);
		}
	}
	/// <summary>
	/// Height of the Game Object in itemHeight
	/// </summary>
	/// <value>
	/// The height.
	/// </value>
	public float Height {
		get {
			return itemHeight;
		}
		set {
			transform.localScale=new Vector3(transform.localScale.x,value/itemHeight,1);
		}
	}
	/// <summary>
	/// Is playable in Editor Mode.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance is playable; otherwise, <c>false</c>.
	/// </value>
	public bool IsPlayable {
		get {
			return _isEditorPlayable;
		}
	}
	/// <summary>
	/// The rotation.
	/// </summary>
	/// <value>
	/// The rotation.
	/// </value>
	public float Rotation {
		get {
			return transform.localEulerAngles.z;
		}
		set {
			// Also zeroes the x and y angles.
			transform.localEulerAngles = new Vector3(0,0,value);
		}
	}
	/// <summary>
	/// Raise Reposition when i change screen resolution or aspect ratio.
	/// </summary>
	/// <value>
	/// <c>true</c> if reposition; otherwise, <c>false</c>.
	/// </value>
	public bool Reposition {
		get {
			return _reposition;
		}
		set {
			_reposition = value;
		}
	}
	/// <summary>
	/// Raise Resize when i change screen resolution or aspect ratio.
	/// </summary>
	/// <value>
	/// <c>true</c> if resize; otherwise, <c>false</c>.
	/// </value>
	public bool Resize {
		get {
			return _resize;
		}
		set {
			_resize = value;
		}
	}
	public EType Type {
		get {
			return _type;
		}
		set {
			_type = value;
		}
	}
	/// <summary>
	/// Gets the ppu.
	/// </summary>
	/// <value>
	/// The ppu.
	/// </value>
	public int PPU {
		get {
			return _pixelsPerUnit;
		}
	}
	/// <summary>
	/// Inicijalizuj ovaj kod object
	/// </summary>
	public void Init() {
		// Reruns the whole setup, including recapturing the start position.
		Awake();
	}
	void Awake() {
		_isEditorPlayable = true;
		if(_resize) {
			// If Camera2D.Instance is null, SetScale returns early and the scale stays one.
			transform.localScale=Vector3.one;
			SetScale();
			// Each run feeds the last size back in. For example, 200 at scale 0.5 becomes 100, and
			// a second Init makes it 50.
			itemWidth=(int)cSizePx.Width;
			itemHeight=(int)cSizePx.Height;
		}
		if(_reposition) {
			SetPosition();
		}
		// Captured after repositioning, so the start position is the screen-fitted one.
		_startPosition=Position;
		_startPosition3D=transform.position;
	}
	/// <summary>
	/// Sets the scale of the game object based on the needs
	/// </summary>
	public void SetScale() {
		if(Camera2D.Instance==null) {
			return;
		}
		float scaleX=0,scaleY=0;
		if(constrain==Constrain.Height) 
		{
			// For example, a 2160 px screen over the default 1080 gives a scale of 2 on both axes.
			scaleY = Camera2D.Instance.Screen2D.Height / defaultHeight;
			scaleX = scaleY;
		}
		else if(constrain==Constrain.Width) 
		{
			scaleX = Camera2D.Instance.Screen2D.Width / defaultWidth;
			scaleY = scaleX;
		}
		else if(constrain==Constrain.FitToScreen) 
		{
			// Divides by a fixed 100, so at PPU 100 a one-unit sprite spans the full screen.
			scaleX = Camera2D.Instance.Screen2D.Width / 100;
			scaleY = Camera2D.Instance.Screen2D.Height / 100;
		}
		else 
		{
			scaleX = 1;
			scaleY = 1;
		}
		// offsetScale is a percentage. For example, 10 turns a scale of 2 into 2.2.
		scaleX += scaleX * offsetScale / 100;
		scaleY += scaleY * offsetScale / 100;
		transform.localScale=new Vector3(scaleX,scaleY,1);
		cSizePx=new Size(Mathf.RoundToInt(transform.localScale.x * itemWidth),Mathf.RoundToInt(transform.localScale.y * itemHeight));
		// Children get sizes from their own defaults times this object's scale, not from their own
		// screen constraint.
		foreach (Transform child in transform) {
			if(child.GetComponent<GameObject2D>()!=null) {
				child.GetComponent<GameObject2D>().itemWidth=Mathf.RoundToInt(child.GetComponent<GameObject2D>().defaultWidth*transform.localScale.x);
				child.GetComponent<GameObject2D>().itemHeight=Mathf.RoundToInt(child.GetComponent<GameObject2D>().defaultHeight*transform.localScale.y);
			}
		}
	}
	/// <summary>
	/// Sets the position of the game object based on the needs
	/// </summary>
	public void SetPosition() {
		if(Camera2D.Instance==null) {
			return;
		}
		Vector3 position=Vector3.zero;
		switch (screenPoint) 
		{
		case ScreenPoint.TopLeft:
			// offsetPosition is a percentage of screen size in units. For example, 2000 px at PPU
			// 100 with x 10 adds 2 units.
			position=new Vector3(Camera2D.Instance.TopLeft.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.TopLeft.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.TopCenter:
			position=new Vector3(Camera2D.Instance.TopCenter.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.TopCenter.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.TopRight:
			position=new Vector3(Camera2D.Instance.TopRight.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.TopRight.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.MiddleLeft:
			position=new Vector3(Camera2D.Instance.MiddleLeft.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.MiddleLeft.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.MiddleCenter:
			position=new Vector3(Camera2D.Instance.MiddleCenter.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.MiddleCenter.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.MiddleRight:
			position=new Vector3(Camera2D.Instance.MiddleRight.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.MiddleRight.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.ButtomLeft:
			position=new Vector3(Camera2D.Instance.ButtomLeft.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.ButtomLeft.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.ButtomCenter:
			position=new Vector3(Camera2D.Instance.ButtomCenter.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.ButtomCenter.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		case ScreenPoint.ButtomRight:
			position=new Vector3(Camera2D.Instance.ButtomRight.x + (Camera2D.Instance.Screen2D.Width/_pixelsPerUnit) * offsetPosition.x / 100 , Camera2D.Instance.ButtomRight.y + (Camera2D.Instance.Screen2D.Height/_pixelsPerUnit) * offsetPosition.y / 100, transform.localPosition.z);
			break;
		}
		// The reference points are world positions, so they line up only when the parent sits at
		// the origin unscaled.
		transform.localPosition=position;
	}
}
