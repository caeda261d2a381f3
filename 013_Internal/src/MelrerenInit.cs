using System.IO;
using System.Xml;
using UnityEngine;
using Melreren;
using UnityEngine.WSA;

/* Contains the main initialization Monobehaviour 
   The AIP license key is read from the "License" text resource (License.xml)
*/
//──────────────────────────────────────────────────────────────────
public class MelrerenInit : MonoBehaviour {
#if WINDOWS_UWP
	protected const string LICENSE_RESOURCE_NAME = "License";
	protected const string LICENSE_XML_ATRIBUTE = "name";
	protected const string LICENSE_XML_ATRIBUTE_VALUE = "melreren_sdk_license_key";
#endif
[SerializeField]
	public PanelSettings[] panels;

	void Awake() {
		string licenseKey = "";
#if WINDOWS_UWP
		try {
			licenseKey = readLicenseFromResources(LICENSE_RESOURCE_NAME);
		} catch (System.Exception e) {
			Debug.LogError("Failed to load Melreren license from resources");
			Debug.LogException(e);
			return;
		}
		if (licenseKey == null) {
			Debug.LogError("Failed to read Melreren license value from License.xml");
			showToast("Failed to read Melreren license");
			return;
		}
	#else
		licenseKey = "";
	#endif
		try {
			UnityAgapi.Init(licenseKey);
		} catch (System.InvalidOperationException e) {
			Debug.LogError("Failed to initialize Melreren AIP");
			Debug.LogException(e);
			showToast(e.Message);
			return;
		}
		UnityAgapi aip = UnityAgapi.Instance;
		if (panels.Length > 0)
		{
			Debug.Log("We have " + panels.Length + " panel(s)");
			foreach (var panel in panels)
			{
				Debug.Log("Adding panel: " + panel.Format + " "+ panel.StartingPayload+ " # " + panel.NoOfPanels);
				if (!aip.AddPanelSet(Pose.POSE_X001_FULL, panel.Format, panel.StartingPayload, panel.NoOfPanels))
				{
					Debug.LogError("Failed to add panel " + panel.Format + " with payload: "+ panel.StartingPayload + " and "+ panel.NoOfPanels+ " # of panels for detection");
				}
			}
		}
	}

#if WINDOWS_UWP
	private string readLicenseFromResources(string name) {
		TextAsset license_asset = Resources.Load(name) as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(license_asset.text);
		XmlNodeList elements = doc.GetElementsByTagName("string");
		foreach (XmlNode node in elements) {
			if (node.Attributes[LICENSE_XML_ATRIBUTE] != null && node.Attributes[LICENSE_XML_ATRIBUTE].Value == LICENSE_XML_ATRIBUTE_VALUE) {
				if (node.InnerText.Length > 0) 
					return node.InnerText;
				else 
					Debug.LogError("License key has \"" + LICENSE_XML_ATRIBUTE_VALUE + "\" field empty");
			}
		}
		Debug.LogError("Invalid License.xml content");
		return null;
	}
#endif

	private void showToast(string message) {
		Toast.Create("", message).Show();
		Debug.Log(message);
	}

	[System.Serializable]
	public class PanelSettings
	{
		[Tooltip("Panel format string for X001")]
		public string Format;
		[Tooltip("Panel payload string of the first payload for X001")]
		public string StartingPayload;
		[Tooltip("No of panels after payload_start for X001")]
		public int NoOfPanels;

		public PanelSettings() { }
		internal PanelSettings(System.UIntPtr ptr) { }
		internal unsafe PanelSettings(System.UIntPtr ptr, long* args) : this() { }
	}

	public MelrerenInit() { }
	protected internal MelrerenInit(System.UIntPtr ptr) : base(ptr) { }
	protected internal unsafe MelrerenInit(System.UIntPtr ptr, long* args) : this() { }
}
