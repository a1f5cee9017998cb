/*
 * Passes a countdown value on to the Sun component of sunObj: UpdateCount stores it and UpdateView
 * forwards it. Awake also builds a full-screen container holding a time-style number texture for
 * zero.
 */
using UnityEngine;

public class DisplayCountDownTimer : MonoBehaviour { 
	
	public Rect rect;
	public GUIStyle textStyle;
	public TextureProvider textureProvider;
	public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
	
	private UINumberTextureFactory numberTextureFactory;
	private ushort count;
	private float frame;
	private object numTex;
	private UIComponent container;
	
	public GameObject sunObj;
	
	private Sun sun;
	
	public void Awake() {
		DontDestroyOnLoad(this);
		numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Time);
		numTex = numberTextureFactory.Build(0);
		container = new UIComponent();
		container.AddChild((UIComponent) numTex);
		container.size = new Vector2(Screen.width, Screen.height);
		sun = (Sun) sunObj.GetComponent(typeof(Sun));
	}
	
	public void Start() {
	}
	
	public void UpdateCount(ushort count) {
		this.count = count;
		UpdateView();
	}
	
	public void UpdateView() {
		// The checked cast throws OverflowException for counts above 32767 rather than wrapping
		// them to a negative time.
		sun.setTime(checked((short) count));
	}
	
	public void OnGUI () {
	}
}
