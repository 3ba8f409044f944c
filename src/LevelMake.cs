/*
 * Runs a level editor screen. A grid of itemMake cells is built or refreshed from row and column
 * marker images, painted by clicking or dragging with the current chooser selection, and saved as
 * JSON. onStart must run first, because Update does nothing until it sets bPlaying; onStart also
 * loads a level file when a level number was entered. Cells are numbered from 1 and matched to
 * saved entries by that number, and OnDownSix toggles a fixed offset in that match. Saving keeps
 * only non-empty cells.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System;

public class LevelMake : MonoBehaviour
{
	public GameObject level;
	public GameObject v;
	public GameObject h;

	public Image[] tfV;
	public Image[] tfH;

	public GameObject item;
	public itemMake[] items;

	public Image image;
	public Sprite[] sp;

	public InputField intputFieldSelect;
	public InputField intputFieldLevel;
	public InputField intputFieldStar1;
	public InputField intputFieldStar2;
	public InputField intputFieldStar3;
	public InputField intputFieldLevelIn;
	public itemMake selectItem;
	public chooseitem curChoose;

	public LevelData loadLevelData;
	public bool bPlaying;
	bool bDownSix;
	// Use this for initialization
	void Start ()
	{

		// GetComponentsInChildren also returns an Image on v or h itself. tfV supplies the column
		// x positions and tfH the row y positions for the grid built in onStart.
		tfV = v.GetComponentsInChildren<Image> ();
		tfH = h.GetComponentsInChildren<Image> ();
	

	}

	// Update is called once per frame
	void Update ()
	{
		// Painting stays off until onStart has finished building the grid.
		if (!bPlaying)
			return;
		// On the press frame GetMouseButton is also true, so both blocks below find the same cell
		// and paint it with the same values.
		if (Input.GetMouseButtonDown (0)) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			if (items.Length > 0) { 
				for (int i = 0; i < items.Length; i++) {
					itemMake item = items [i];
					Rect rect = new Rect ();
					// The hit square is 65 by 65 world units centred on the cell, since 32.5 is
					// half of 65. The first cell in items order that contains the pointer wins.
					rect.x = item.transform.position.x - 32.5f;
					rect.y = item.transform.position.y - 32.5f;
					rect.width = 65f;
					rect.height = 65f;

					if (rect.Contains (touchPos)) {
						selectItem = item;

						// Copies the chooser's current item into the cell: sprite (also shown in
						// the preview image), count, open flag, then type and ID.
						Item it = curChoose.GetItem ();
						image.sprite = curChoose.getCurSP ();
						item.setImage (curChoose.getCurSP ());
						item.setNum (it.num);
						item.setOpen (curChoose.getOpen ());
						item.initData (it.type, it.ID);
		

						break;
					}
				
				}
			}

		}

		// Repeating the hit test every frame while the button is held lets a drag paint each cell
		// the pointer crosses.
		if (Input.GetMouseButton (0)) {//鼠标持续按下
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			if (items.Length > 0) { 
				for (int i = 0; i < items.Length; i++) {
					itemMake item = items [i];
					Rect rect = new Rect ();
					rect.x = item.transform.position.x - 32.5f;
					rect.y = item.transform.position.y - 32.5f;
					rect.width = 65f;
					rect.height = 65f;

					if (rect.Contains (touchPos)) {
						selectItem = item;

						Item it = curChoose.GetItem ();
						image.sprite = curChoose.getCurSP ();
						item.setImage (curChoose.getCurSP ());
						item.setNum (it.num);
						item.setOpen (curChoose.getOpen ());
						item.initData (it.type, it.ID);
						break;
					}
				}
			}
		
		} 

		if (Input.GetMouseButtonUp (0)) {//鼠标抬起
		}
	}

	public void onStart ()
	{
		this.bPlaying = false;
		this.loadLevelData = null;
		// With an empty level field nothing is loaded, so loadLevelData stays null and every
		// lookup below returns null. int.Parse throws on non-numeric text.
		if (this.intputFieldLevelIn.text == string.Empty) {
		} else {
			LoadbyJson (int.Parse (this.intputFieldLevelIn.text));
		}
		// count is the 1-based cell number used to find saved data. It follows items order for
		// existing cells and row-major order for created cells.
		int count = 1;
		if (items.Length > 0) {
			foreach (itemMake item in items) {

				DataItem it = this.getItemData (count);
				if (it != null) {
					item.GetComponent<itemMake> ().initData (it.type, it.typeID);
					item.GetComponent<itemMake> ().setNum (it.num);
					item.GetComponent<itemMake> ().setImage (curChoose.getSprite (it.typeID, it.type));
					item.GetComponent<itemMake> ().setOpen (it.bOpen);
				} else {
					item.GetComponent<itemMake> ().initData (0, 0);
					item.GetComponent<itemMake> ().setNum (0);
					item.GetComponent<itemMake> ().setImage (curChoose.getSprite (0, 0));
					item.GetComponent<itemMake> ().setOpen (true);
				}
				count++;
			}

		} else {
			// Rows are the outer loop and columns the inner one. With 4 columns, row index 1 and
			// column index 2 get number 1*4+2+1 = 7.
			for (int i = 0; i < tfH.Length; i++) {
				Vector2 rowPos = tfH [i].transform.position;
				for (int j = 0; j < tfV.Length; j++) {
					Vector2 colPos = tfV [j].transform.position;
					GameObject go = Instantiate (item);
					go.transform.position = new Vector2 (colPos.x, rowPos.y);
					go.transform.SetParent (level.transform);
					go.GetComponent<itemMake> ().setID (count);
				
				
					DataItem it = this.getItemData (count);
					// Newly created cells without saved data keep the prefab's initial state.
					if (it != null) {
						go.GetComponent<itemMake> ().initData (it.type, it.typeID);
						go.GetComponent<itemMake> ().setNum (it.num);
						go.GetComponent<itemMake> ().setImage (curChoose.getSprite (it.typeID, it.type));
						go.GetComponent<itemMake> ().setOpen (it.bOpen);
					}
					count++;
				}
			}		
		}
		// Re-read from the level's children so that items covers newly created cells for Update
		// and for saving.
		items = level.GetComponentsInChildren<itemMake> ();	
		bPlaying = true;
	}

	public void LoadbyJson (int level)
	{
		// Reads from StreamingAssets/Level, while SaveByJson writes to StreamingAssets/out, so a
		// saved file loads only once it sits in the Level folder. A missing file leaves
		// loadLevelData null.
		string filePath = Application.dataPath + "/StreamingAssets/Level/Level_" + level.ToString () + "_cfg.json";
		if (File.Exists (filePath)) {
			
			StreamReader str = new StreamReader (filePath);
			if (str == null) {
				return;
			}
			string json = str.ReadToEnd ();
			str.Close ();
			if (json.Length > 0) {
				LevelData data = JsonUtility.FromJson<LevelData> (json);
				loadLevelData = data;
				this.intputFieldLevel.text = data.Level;
				// Star must hold at least three values, or indexing the list throws.
				this.intputFieldStar1.text = data.Star [0].ToString ();
				this.intputFieldStar2.text = data.Star [1].ToString ();
				this.intputFieldStar3.text = data.Star [2].ToString ();
	
			}
		} else {

		}
	}

	public DataItem getItemData (int k)
	{
		if (loadLevelData != null) {
			foreach (DataItem item in loadLevelData.Stage) {
				// With the offset on, the stored ID + 66 must equal k, so cell 70 matches stored
				// ID 4. Otherwise IDs match k directly. The first match in Stage wins.
				if (bDownSix) {
					if (item.ID + 66 == k) {
						return item;
					}
				} else {
					if (item.ID == k) {
						return item;
					}
				}
			}
		}
		return null;
	}

	private LevelData CreateSaveData ()
	{
		
		LevelData _LevelData = new LevelData ();
		_LevelData.Level = intputFieldLevel.text;
		_LevelData.Star = new List<int> ();
		// Each star field must hold an integer, or int.Parse throws and nothing is saved.
		_LevelData.Star.Add (int.Parse (intputFieldStar1.text));
		_LevelData.Star.Add (int.Parse (intputFieldStar2.text));
		_LevelData.Star.Add (int.Parse (intputFieldStar3.text));
		_LevelData.Stage = new List<DataItem> ();

		foreach (itemMake item in items) {
			// Type 0 marks an empty cell and is not written, which is why loading treats an absent
			// number as empty.
			if (item.type != 0) {
				DataItem _data = new DataItem ();
				_data.ID = item.ID;
				_data.type = item.type;
				_data.typeID = item.typeID;
				_data.num = item.num;
				// The saved open flag comes from the cell's defaultOpen, not its current open
				// state.
				_data.bOpen = item.defaultOpen;

				_LevelData.Stage.Add (_data);
			}

		}

		return _LevelData;
	}

	private void SaveByJson ()
	{
		LevelData data = CreateSaveData ();

		//path是指定存储Json的文件路径+文件名
		string path = Application.dataPath + "/StreamingAssets/out/Level_" + intputFieldLevel.text + "_cfg.json";
		//通过 JsonUtility.ToJson()把关卡数据转化成Json字符串
		string json = JsonUtility.ToJson (data);
		//把创建对象，（Json文件的路径+名称）作为参数传入StreamWriter中，
		//创建StreamWriter对象

		StreamWriter streamWriter = new StreamWriter (path);
		//把序列化好的Json字符串写入Json文本中

		streamWriter.Write (json);
		//关闭StreamWriter对象
		streamWriter.Close ();

	}

	#region button 点击方法集合
	public void OnClickSave ()
	{
	
		SaveByJson ();
	}

	public void OnCleanSelect ()
	{
	}

	public void OnCleanAll ()
	{
		
	}




	public void OnDownSix ()
	{
		// Affects only later lookups, so it takes effect on the next onStart.
		this.bDownSix = !this.bDownSix;
	}
		
	#endregion


}
