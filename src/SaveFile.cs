using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;
/// <summary>
/// The save file class used for saving game files locally.
/// </summary>
public class SaveFile {
	
	bool debug = false;
	/// <summary>
	/// Flag - a single variable of the file (holds only one variable, can be view as a pair)
	/// </summary>
	public struct Flag {
		public string flagName; //what the flag is called
		public FlagType type;
			public float x;
			public float y;
			public float z;
			public bool swich;
			public float val;
			public string text;
		public int intVal;
		public Flag(string _flagName, FlagType _type) {
			this.flagName = _flagName;
			this.type = _type;
			this.x = 0;
			this.y = 0;
			this.z = 0;
			this.swich = false;
			this.val = 0	;
			this.text = string.Empty;
			this.intVal = -666;

		}
	}
	
	/// <summary>
	/// Types of flags
	/// </summary>
	public enum FlagType {boolean,vector,floatingPoint,integer,text}
	
	private string _name;
	/// <summary>
	/// Eight bytes used as both the DES key and the IV. Changing them makes earlier save files
	/// unreadable.
	/// </summary>
	byte[] bytes = Encoding.ASCII.GetBytes("CHANGEME");
	private string _softName="DragBike";
	List<Flag> flags = new List<Flag>(); //the list of flags associated with the file
	
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SaveFile"/> class.
	/// </summary>
	/// <param name="name">The name of the file</param>
	/// <param name="isNew">If true don't load from file</param>
	public SaveFile(string name,bool isNew) {
		if(!isNew) {
			loadFromFile(name);
		}
		this._name=name;
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="SaveFile"/> class.
	/// </summary>
	/// <param name="name">The name of the file</param>
	/// <param name="dirName">The parent directory name.</param>
	/// <param name="isNew">If true don't load from file</param>
	public SaveFile(string name,string dirName,bool isNew) {
		// Must be set before loading, because loadFromFile builds its path from SoftName;
		// otherwise it would read from the default folder.
		SoftName=dirName;
		if(!isNew) {
			loadFromFile(name);
		}
		this._name=name;
	}
	/// <summary>
	/// Gets or sets the name of the parent director.
	/// </summary>
	public string SoftName{
		get{return _softName;}
		set{
			_softName=value;
		}
	}
	
	
	/// <summary>
	/// Adds/Creates a flag
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void addFlag(string name, Vector3 val) {
		// checkFlag throws for a name that already exists or for the reserved name "NOTFOUND". Use
		// setFlag to change an existing flag.
		checkFlag(name);
		Flag flag = new Flag(name,FlagType.vector); //a new vector type flag is created
		flag.x = val.x; // the flag is set according to value supplied
		flag.y = val.y;
		flag.z = val.z;
		flags.Add(flag); // the flag is added to the list
	}
	/// <summary>
	/// Adds a flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void addFlag(string name, float val) {
		checkFlag(name);
		Flag flag = new Flag(name,FlagType.floatingPoint);
		flag.val = val;
		flags.Add(flag);
	}
	/// <summary>
	/// Adds a flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void addFlag(string name, bool val) {
		checkFlag(name);
		Flag flag = new Flag(name,FlagType.boolean);
		flag.swich = val;
		flags.Add(flag);
	}
	/// <summary>
	/// Adds a flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="text">value of the flag</param>
	public void addFlag(string name, string text) {
		checkFlag(name);
		Flag flag = new Flag(name,FlagType.text);
		flag.text = text;
		flags.Add(flag);
	}
	/// <summary>
	/// Adds a flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void addFlag(string name, int val) {
		checkFlag(name);
		Flag flag = new Flag(name,FlagType.integer);
		flag.intVal = val;
		flags.Add(flag);
	}
	/// <summary>
	/// writes the flag to the file.
	/// </summary>
	public void write() {
		// Names and text are XML-escaped. Floats are written here and parsed on load with the
		// current culture, so both sides need the same number format.
		string xmlContent = "<data>\r\n";
		for(int i = 0;i < flags.Count;i++) { //for each flag
			Flag flag=flags[i];
			xmlContent+="    <flag>\r\n";
			xmlContent+="        <name>"+System.Security.SecurityElement.Escape(flag.flagName)+"</name>\r\n";
			xmlContent+="        <type>"+(int)(flag.type)+"</type>\r\n";
			switch(flag.type){
			case FlagType.boolean:
				// bool prints as "True" or "False"; loading compares against "True".
				xmlContent+="        <value>"+flag.swich+"</value>\r\n";
				break;

			case FlagType.floatingPoint:
				xmlContent+="        <value>"+flag.val.ToString()+"</value>\r\n";
				break;
			case FlagType.vector:
				xmlContent+="        <value><x>"+flag.x+"</x><y>"+flag.y+"</y><z>"+flag.z+"</z></value>\r\n";
				break;
			case FlagType.text:
				xmlContent+="        <value>"+System.Security.SecurityElement.Escape(flag.text)+"</value>\r\n";
				break;
			case FlagType.integer:
				xmlContent+="\t\t\t<value>"+flag.intVal+"</value>\r\n";
				break;
			}
			xmlContent+="    </flag>\r\n";

			
		}
		xmlContent+="</data>";
		// The content always contains at least the data element, so the empty-string check in
		// Encrypt is never reached from here.
		xmlContent=Encrypt(xmlContent);
		// Creates the folder on the first write. An older file with the same name is deleted
		// before the new one is written.
		if(Directory.Exists(Application.persistentDataPath+"/"+SoftName)) {
			if(File.Exists(Application.persistentDataPath+"/"+SoftName+"/"+name+".sav")) {
				File.Delete(Application.persistentDataPath+"/"+SoftName+"/"+name+".sav");
				
				if(debug) {
					Debug.Log("Old save file was overwritten("+name+").");
				}
			}
		} else {
			Directory.CreateDirectory(Application.persistentDataPath+"/"+SoftName);
		}
		StreamWriter outFile = new StreamWriter(Application.persistentDataPath+"/"+SoftName+"/"+name+".sav");
		
		outFile.Write(xmlContent);
		outFile.Flush();
		outFile.Close();

		if(debug) {
			Debug.Log("Written to: "+Application.persistentDataPath+"/"+SoftName+"/"+name+".sav");
		}
	}

	private void loadFromFile(string fName) {
		XmlDocument doc = new XmlDocument();
		// With no resolver, no external resources are fetched while the document loads.
		doc.XmlResolver = null;
		UTF8Encoding utf = new UTF8Encoding();
		
		
		if(!File.Exists(Application.persistentDataPath+"/"+SoftName+"/"+fName+".sav")) {
			throw new Exception("Save dose not exist!");
		}
		TextReader textFile = new StreamReader(Application.persistentDataPath+"/"+SoftName+"/"+fName+".sav");
		string filecontent = textFile.ReadToEnd();
		textFile.Close();
		filecontent = Decrypt(filecontent);
		try{
			doc.Load(new MemoryStream(utf.GetBytes(filecontent)));
		}catch{
			throw new Exception("Save XML has errors");
		}
		//get first data segment
		XPathNavigator xPath = doc.CreateNavigator();
		XPathExpression path = xPath.Compile("/data/flag");
		XPathNodeIterator it = xPath.Select(path);
		while (it.MoveNext()) { //for each flag in file
			
			FlagType type;
			Flag flag;
			// Both XPath indexes and CurrentPosition start at 1, so flag[n] is the element the
			// outer iterator is on.
			XPathExpression pathName = xPath.Compile("/data/flag["+it.CurrentPosition+"]/name");
			XPathExpression pathType = xPath.Compile("/data/flag["+it.CurrentPosition+"]/type");
			
			XPathExpression pathValue = xPath.Compile("/data/flag["+it.CurrentPosition+"]/value");
			
			XPathNodeIterator itType;
			XPathNodeIterator itName = xPath.Select(pathName);
			itType = xPath.Select(pathType);
			
			XPathNodeIterator itValue = xPath.Select(pathValue);
			
			itName.MoveNext();
			itType.MoveNext();
			
			itValue.MoveNext();
			
			
			
			// The type comes from the stored number. A number with no matching case leaves the
			// value fields at their defaults.
			flag = new Flag(itName.Current.Value,(FlagType)(itType.Current.ValueAsInt));
			switch(flag.type) {
			case FlagType.boolean:
				// Anything other than exactly "True" reads as false.
				flag.swich = (itValue.Current.Value == "True");
				break;
			case FlagType.floatingPoint:
				flag.val = float.Parse(itValue.Current.Value);
				break;
			case FlagType.vector:
					XPathExpression pathVX = xPath.Compile("/data/flag["+it.CurrentPosition+"]/value/x");
				XPathExpression	pathVY = xPath.Compile("/data/flag["+it.CurrentPosition+"]/value/y");

				XPathExpression	pathVZ = xPath.Compile("/data/flag["+it.CurrentPosition+"]/value/z");
					XPathNodeIterator itX;
					XPathNodeIterator itY;
					XPathNodeIterator itZ;
					itX = xPath.Select(pathVX);
					itY = xPath.Select(pathVY);
					itZ = xPath.Select(pathVZ);
					itX.MoveNext();
					itY.MoveNext();
					itZ.MoveNext();
					flag.x = float.Parse(itX.Current.Value);
					flag.y = float.Parse(itY.Current.Value);
					flag.z = float.Parse(itZ.Current.Value);

					break;
			case FlagType.text:
					flag.text = itValue.Current.Value;

					break;
			case FlagType.integer:
				flag.intVal = int.Parse(itValue.Current.Value);
				break;
			}
			
			
			// Loaded flags skip checkFlag, so a file with duplicate names keeps both; lookups
			// return the first.
			flags.Add(flag);
		}
	}
	/// <summary>
	/// Gets the value of a boolean flag
	/// </summary>
	/// <param name="name">flag name</param>
	/// <returns></returns>
	public bool getValueAsBoolean(string name) {
		// A missing name is detected through the "NOTFOUND" sentinel that getFlag returns, which
		// is why that name is reserved.
		if(getFlag(name).flagName == "NOTFOUND") {
			throw new Exception("Flag not found, use addFLag");
		}
		Flag flag = getFlag(name);
		if(flag.type != FlagType.boolean) {
			throw new Exception("Wrong flag type");
		}
		return flag.swich;
	}
	/// <summary>
	/// Gets the value of a floating point flag.
	/// </summary>
	/// <param name="name">flag name</param>
	/// <returns></returns>
	public float getValueAsFloat(string name) {
		if(getFlag(name).flagName == "NOTFOUND") {
			throw new Exception("Flag not found"+name+", use addFLag");
		}
		Flag flag = getFlag(name);
		if(flag.type != FlagType.floatingPoint) {
			throw new Exception("Wrong flag type");
		}
		return flag.val;
	}
	/// <summary>
	/// Gets the value of an integer flag.
	/// </summary>
	/// <param name="name">flag name</param>
	/// <returns></returns>
	public int getValueAsInt(string name) {
		if(getFlag(name).flagName == "NOTFOUND") {
			throw new Exception("Flag not found, use addFLag");
		}
		Flag flag = getFlag(name);
		if(flag.type != FlagType.integer) {
			throw new Exception("Wrong flag type (type is"+flag.type+")");
		}
		return flag.intVal;
	}
	/// <summary>
	/// Gets the value of a text flag
	/// </summary>
	/// <param name="name">flag name</param>
	/// <returns></returns>
	public string getValueAsText(string name) {
		
		if(getFlag(name).flagName == "NOTFOUND") {
			throw new Exception("Flag not found \""+name+"\", use addFLag");
		}
		Flag flag = getFlag(name);
		if(flag.type != FlagType.text) {
			throw new Exception("Wrong flag type");
		}
		return flag.text;
	}
	/// <summary>
	/// Gets the value of a vector flag
	/// </summary>
	/// <param name="name">flag name</param>
	/// <returns></returns>
	public Vector3 getValueAsVector3(string name) {
		if(getFlag(name).flagName == "NOTFOUND") {
			throw new Exception("Flag not found, use addFLag");
		}
		Flag flag = getFlag(name);
		if(flag.type != FlagType.vector) {
			throw new Exception("Wrong flag type");
		}
		return new Vector3(flag.x,flag.y,flag.z);
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void setFlag(string name, Vector3 val) {
		// The type must match the one the flag was added with. The old entry is removed and a new
		// one appended, so the flag moves to the end of the list and of the written file.
		if(getFlag(name).flagName == "NOTFOUND") {
			string currentFlags=string.Empty;
			for(int x=0;x<flags.Count;x++){
				currentFlags+=","+flags[x].flagName;
			}
			throw new Exception("Flag not found, current flags are: "+currentFlags+", use addFLag");
		}
		int index = getFlagIndex(name);
		Flag flag = new Flag(name,FlagType.vector);
		if(flags[index].type != FlagType.vector) {
			throw new Exception("Wrong flag type");
		}
		flag.x = val.x;
		flag.y = val.y;
		flag.z = val.z;
		flags.RemoveAt(index);
		flags.Add(flag);
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void setFlag(string name, float val) {
		if(getFlag(name).flagName == "NOTFOUND") {
			string currentFlags=string.Empty;
			for(int x=0;x<flags.Count;x++){
				currentFlags+=","+flags[x].flagName;
			}
			throw new Exception("Flag not found, current flags are: "+currentFlags+", use addFLag");
		}
		int index = getFlagIndex(name);
		Flag flag = new Flag(name,FlagType.floatingPoint);
		if(flags[index].type != FlagType.floatingPoint) {
			throw new Exception("Wrong flag type");
		}
		flag.val = val;
		flags.RemoveAt(index);
		flags.Add(flag);
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void setFlag(string name, bool val) {
		if(getFlag(name).flagName == "NOTFOUND") {
			string currentFlags=string.Empty;
			for(int x=0;x<flags.Count;x++){
				currentFlags+=","+flags[x].flagName;
			}
			throw new Exception("Flag not found, current flags are: "+currentFlags+", use addFLag");
		}
		int index = getFlagIndex(name);
		Flag flag = new Flag(name,FlagType.boolean);
		if(flags[index].type != FlagType.boolean) {
			throw new Exception("Wrong flag type");
		}
		flag.swich = val;
		flags.RemoveAt(index);
		flags.Add(flag);
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="text">value of the flag</param>
	public void setFlag(string name, string text) {
		if(getFlag(name).flagName == "NOTFOUND") {
			string currentFlags=string.Empty;
			for(int x=0;x<flags.Count;x++){
				currentFlags+=","+flags[x].flagName;
			}
			throw new Exception("Flag not found, current flags are: "+currentFlags+", use addFLag");
		}
		int index = getFlagIndex(name);
		Flag flag = new Flag(name,FlagType.text);
		if(flags[index].type != FlagType.text) {
			throw new Exception("Wrong flag type");
		}
		flag.text = text;
		flags.RemoveAt(index);
		flags.Add(flag);
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	/// <param name="name">name of the flag</param>
	/// <param name="val">value of the flag</param>
	public void setFlag(string name, int val) {
		if(getFlag(name).flagName == "NOTFOUND") {
			string currentFlags=string.Empty;
			for(int x=0;x<flags.Count;x++){
				currentFlags+=","+flags[x].flagName;
			}
			throw new Exception("Flag not found, current flags are: "+currentFlags+", use addFLag");
		}
		int index = getFlagIndex(name);
		Flag flag = new Flag(name,FlagType.integer);
		if(flags[index].type != FlagType.integer) {
			throw new Exception("Wrong flag type");
		}
		flag.intVal = val;
		flags.RemoveAt(index);
		flags.Add(flag);
	}
	
	
	
	
	/// <summary>
	/// Returns a copy of the struct, so changing it leaves the list untouched. When the name is
	/// absent, returns a text flag named "NOTFOUND".
	/// </summary>
	Flag getFlag(string name) {
		for(int i = 0;i < flags.Count;i++) {
			if(flags[i].flagName == name) {
				return flags[i];
			}
		}
		return new Flag("NOTFOUND",FlagType.text);
	}
	/// <summary>
	/// Returns -1 when absent; the setters check getFlag first.
	/// </summary>
	int getFlagIndex(string name) {
		for(int i = 0;i < flags.Count;i++) {
			if(flags[i].flagName == name) {
				return i;
			}
		}
		return -1;
	}

	void checkFlag(string fName) {
		if(fName == "NOTFOUND") {
			throw new Exception("Flag cannot be called NOTFOUND");
		}
		if(getFlag(fName).flagName != "NOTFOUND") {
			throw new Exception("Flag witch chosen name already exists!");
		}
	}
	/// <summary>
	/// check if the file has a flag whith the specified name.
	/// </summary>
	/// <param name="name">the name of a flag</param>
	/// <returns></returns>
	public bool hasFlag(string name) {
		if(name == "NOTFOUND") {
			throw new Exception("Flag cannot be called NOTFOUND");
		}
		if(getFlag(name).flagName != "NOTFOUND") {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Writes the string as UTF-8 through DES, then Base64-encodes the result so the file holds
	/// text only.
	/// </summary>
	string Encrypt(string originalString)
	{
		if (String.IsNullOrEmpty(originalString))
		{
			throw new ArgumentNullException("The string which needs to be encrypted can not be null.");
		}
		DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
		MemoryStream memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream,
		                                             cryptoProvider.CreateEncryptor(bytes,bytes), CryptoStreamMode.Write);
		StreamWriter writer = new StreamWriter(cryptoStream);
		writer.Write(originalString);
		writer.Flush();
		// Writes the final padded block; without it the last bytes are lost and Decrypt fails.
		cryptoStream.FlushFinalBlock();
		writer.Flush();
		// GetBuffer can be longer than the data written, so only Length bytes are encoded.
		return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
		
	}
	
	string Decrypt(string cryptedString)
	{
		if (String.IsNullOrEmpty(cryptedString))
		{
			throw new ArgumentNullException("The string which needs to be decrypted can not be null.");
		}
		DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
		MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
		CryptoStream cryptoStream = new CryptoStream(memoryStream,
		                                             cryptoProvider.CreateDecryptor(bytes,bytes), CryptoStreamMode.Read);
		StreamReader reader = new StreamReader(cryptoStream);
		return reader.ReadToEnd();
		
	}
	/// <summary>
	/// Flags the file, shows all flags in a file
	/// </summary>
	/// <returns></returns>
	public string ToString() {
		
		string content = string.Empty;
		int index = 0;
		
		Flag[] flagsArray = flags.ToArray();
		content = "Number of flags: "+flagsArray.Length;
		
		foreach(Flag flag in flagsArray) {
			content += "\r\nFlag #" + index + " (" + flag.flagName + ")";
			
			switch(flag.type) {
			case FlagType.boolean:
				content += "\r\n\t\tFlag type: boolean, value: " + flag.swich;
				break;
			case FlagType.floatingPoint:
				content += "\r\n\t\tFlag type: float, value: " + flag.val;
				break;
			case FlagType.text:
				content += "\r\n\t\tFlag type: string, value: " + flag.text;
				break;
			case FlagType.vector:
				content += "\r\n\t\tFlag type: Vector3, value: " + new Vector3(flag.x,flag.y,flag.z);
				break;			
			case FlagType.integer:
				content += "\r\n\t\tFlag type: int, value: " + flag.intVal;
				break;
			}
			content += "\r\nEnd flag #" + index + " (" + flag.flagName + ")";
			index++;
		}
		
		
		return content;
	}
	/// <summary>
	/// check if a save file exist
	/// </summary>
	/// <value><c>true</c> if exist save; otherwise, <c>false</c>.</value>
	public bool ExistSave{
		// Checks using the current name and SoftName, so it reflects any later change to either.
		get{
			
			if(Directory.Exists(Application.persistentDataPath+"/"+_softName)) {
				if(File.Exists(Application.persistentDataPath+"/"+SoftName+"/"+name+".sav")) {
					return true;

				}
				return false;
			}else{
				return false;
			}
		}
	}

	/// <summary>
	/// Gets or sets the name of the file
	/// </summary>
	/// <value>The name of the file.</value>
	public string name
	{
		get { return _name; }
		set { _name = value;}
		
	}
}
