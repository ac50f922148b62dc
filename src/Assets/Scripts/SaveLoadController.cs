/*
 * Keeps 300 save slots for the character editor, arranged as 100 pages of 3. Each slot is stored
 * in ObscuredPrefs as a Base64 string of a BinaryFormatter-serialized SaveData, and the literal
 * "empty" marks an unused slot. Start copies every key into the sSaveData cache, and all later
 * reads use that cache. InitSaveLoad opens the window on the page holding the singleton's current
 * slot, and the page and slot buttons move three preview slots across the cache, each drawn by
 * LoadSlot from the catalogue in GC_Controller.PD_Data. SaveData copies the live character's
 * GameObjects into the shared SD_Data and writes the chosen slot, while OnClickLoad deserializes a
 * slot and rebuilds the live character through GC_Controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CodeStage.AntiCheat.ObscuredTypes;

using System;

using System.Text;

/// <summary>
/// Start must run before InitSaveLoad or any button handler, because the cache, SD_Data and the
/// singleton reference are only set there. Every GO_Data array, plus Txt_Data, is indexed by
/// preview position 0 to 2, so each needs at least iSlotMax entries. iSlot1 to iSlot3 hold the
/// absolute slot indices on screen, and iCurrentData is the absolute index that save, load and
/// selection share.
/// </summary>
public class SaveLoadController : MonoBehaviour
{
	//싱글톤
	private Singleton S_Singleton;

	//사운드 컨트롤러 
	public SoundsController SC_Sounds;
	//게임 컨트롤러
	public GameController GC_Controller;
	//인포 컨트롤러
	public InfoController IC_Controller;
	//데이터 
	private SaveData SD_Data;

	//세이브로드
	public GameObject GO_SaveLoad;
	//몇 페이지인가
	public Text Txt_Page;

	//최대 페이지 수
	private int iSavePageMax = 100;
	//슬롯 개수
	private int iSlotMax = 3;
	//최대 데이터 개수 
	private int iSaveDataMax;
	//데이터 저장 배열
	private string[] sSaveData;
	//데이터 개수
	private int iCurrentData;
	//장전 페이지 
	private int iCurrentPage;
	//슬롯 선택 
	private int iSlotSelected;
	//슬롯 1 
	private int iSlot1;
	//슬롯 2
	private int iSlot2;
	//슬롯 3
	private int iSlot3;

	/// <summary>
	/// Scratch size reused by LoadClothes for every preview part; x and y are taken from the
	/// matched catalogue entry's iWidth and iHeight before being applied as sizeDelta.
	/// </summary>
	private Vector2 V_ClothesSize;
	/// <summary>
	/// Scratch position reused by LoadClothes; only x and y are ever written, so z keeps the 0 it
	/// gets in Start.
	/// </summary>
	private Vector3 V_ClothesPosition;

	/// <summary>
	/// Live character parts. SaveData reads their sprite or animator names and local positions, and
	/// LoadData rebuilds them. GO_Face and GO_HairFront are always saved, while the rest are saved
	/// only when active, and an inactive part is stored as "none".
	/// </summary>
	public GameObject GO_HairBack;
	public GameObject GO_FaceAdorment;
	public GameObject GO_Face;
	public GameObject GO_Shirt;
	public GameObject GO_Pants;
	public GameObject GO_Onepiece;
	public GameObject GO_Pose;
	public GameObject GO_HairFront;
	public GameObject GO_Socks;
	public GameObject GO_Shoes;
	public GameObject GO_AccGlass;
	public GameObject GO_AccHairband;
	public GameObject GO_AccNecklace;
	public GameObject GO_AccEarring;
	public GameObject GO_AccBag;

	//데이터 캐릭터 전체 배열
	public GameObject[] GO_DataBody;
	//데이터 캐릭터 뒷머리 배열
	public GameObject[] GO_DataHairBack;
	//데이터 캐릭터 얼굴장식 배열 
	public GameObject[] GO_DataFaceAdorment;
	//데이터 캐릭터 얼굴 배열
	public GameObject[] GO_DataFace;
	//데이터 캐릭터 옷 배열
	public GameObject[] GO_DataShirt;
	//데이터 캐릭터 하의 배열
	public GameObject[] GO_DataPants;
	//데이터 캐릭터 원피스 배열
	public GameObject[] GO_DataOnepiece;
	//데이터 캐릭터 포즈 배열
	public GameObject[] GO_DataPose;
	//데이터 캐릭터 앞머리 배열 
	public GameObject[] GO_DataHairFront;
	//데이터 캐릭터 양말/스타킹 배열
	public GameObject[] GO_DataSocks;
	//데이터 캐릭터 신발 배열
	public GameObject[] GO_DataShoes;
	//데이터 캐릭터 악세 안경 배열 
	public GameObject[] GO_DataAccGlass;
	//데이터 캐릭터 악세 머리띠 배열
	public GameObject[] GO_DataAccHairband;
	//데이터 캐릭터 악세 목걸이/넥타이 배열
	public GameObject[] GO_DataAccNecklace;
	//데이터 캐릭터 악세 귀걸이 배열  
	public GameObject[] GO_DataAccEarring;
	//데이터 캐릭터 악세 가방 배열
	public GameObject[] GO_DataAccBag;

	//슬롯 선택 Selected 배열
	public GameObject[] GO_DataSelected;
	//슬롯 선택 Unselected 배열
	public GameObject[] GO_DataUnselected;
	//슬롯 몇번 문자열 
	public Text[] Txt_Data;


	// Use this for initialization
	void Start()
	{
		// Fetched first because Update, InitSaveLoad, SaveData and OnClickLoad all read the popup
		// state or the current slot through this reference.
		S_Singleton = Singleton.instance;

		// 100 pages times 3 slots gives absolute indices 0 to 299. Slot n is on page n / 3 at
		// position n % 3, so slot 7 is page 2, position 1.
		iSaveDataMax = iSavePageMax * iSlotMax;

		sSaveData = new string[iSaveDataMax];

		for (int i = 0; i < iSaveDataMax; i++)
		{
			// A key that was never written reads back as "empty", the marker every other method
			// tests to treat a slot as unused.
			sSaveData[i] = ObscuredPrefs.GetString("SaveData" + i, "empty");
		}

		SD_Data = new SaveData();
		// Passes the controller's maximum item count to InitItems before any save fills the
		// sticker, speech bubble and font arrays of SD_Data.
		SD_Data.InitItems(GC_Controller.GetMaxItemCount());

		V_ClothesSize = new Vector2(0, 0);
		V_ClothesPosition = new Vector2(0, 0);
	}

	// Update is called once per frame
	void Update()
	{
		// Escape closes the window only while no info popup is shown and the game controller
		// reports save/load mode; with a popup open, Escape is left alone here.
		if (!S_Singleton.GetShowInfoPopup())
		{
			if (GC_Controller.GetSaveLoad())
			{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					OnClickSaveLoadExit();
				}
			}
		}
	}

	private void OnDestroy()
	{
		// Drops the scene references. The loop only clears the first iSlotMax entries of each
		// preview array, which relies on every array having at least three entries.
		S_Singleton = null;

		SC_Sounds = null;
		GC_Controller = null;
		IC_Controller = null;

		GO_SaveLoad = null;
		Txt_Data = null;
		Txt_Page = null;

		GO_HairBack = null;
		GO_FaceAdorment = null;
		GO_Face = null;
		GO_Shirt = null;
		GO_Pants = null;
		GO_Onepiece = null;
		GO_Pose = null;
		GO_HairFront = null;
		GO_Socks = null;
		GO_Shoes = null;
		GO_AccGlass = null;
		GO_AccHairband = null;
		GO_AccNecklace = null;
		GO_AccEarring = null;
		GO_AccBag = null;


		for (int i = 0; i < iSlotMax; i++)
		{
			GO_DataBody[i] = null;
			GO_DataHairBack[i] = null;
			GO_DataFaceAdorment[i] = null;
			GO_DataFace[i] = null;
			GO_DataShirt[i] = null;
			GO_DataPants[i] = null;
			GO_DataOnepiece[i] = null;
			GO_DataPose[i] = null;
			GO_DataHairFront[i] = null;
			GO_DataSocks[i] = null;
			GO_DataShoes[i] = null;
			GO_DataAccGlass[i] = null;
			GO_DataAccHairband[i] = null;
			GO_DataAccNecklace[i] = null;
			GO_DataAccEarring[i] = null;
			GO_DataAccBag[i] = null;
			GO_DataSelected[i] = null;
			GO_DataUnselected[i] = null;
		}
	}

	//세이브로드 창 초기화하기 
	public void InitSaveLoad()
	{
		// Shows the window, then derives the page and the three visible slots from the singleton's
		// current slot. Example: current slot 7 gives page 7 / 3 = 2 and position 7 % 3 = 1, so
		// the slots are 6, 7 and 8, the labels read 7, 8 and 9, and the page text is "3 / 100".
		GO_SaveLoad.SetActive(true);

		//현재 데이터 받아오기 
		iCurrentData = S_Singleton.GetCurrentData();
		//몇 페이지 데이터인지 구하기
		iCurrentPage = iCurrentData / iSlotMax;
		//몇번 슬롯인지 구하기 
		if (iCurrentData % iSlotMax == 0)
		{
			// Position 0: the current slot opens its page, so the other two follow it. Only this
			// position's highlight is switched on; the others are left as they are.
			iSlotSelected = 0;
			iSlot1 = iCurrentData;
			iSlot2 = iCurrentData + 1;
			iSlot3 = iCurrentData + 2;

			GO_DataUnselected[0].SetActive(false);
			GO_DataSelected[0].SetActive(true);
		}
		else if (iCurrentData % iSlotMax == 1)
		{
			// Position 1: the current slot is in the middle, with one slot before it and one
			// after.
			iSlotSelected = 1;
			iSlot1 = iCurrentData - 1;
			iSlot2 = iCurrentData;
			iSlot3 = iCurrentData + 1;

			GO_DataUnselected[1].SetActive(false);
			GO_DataSelected[1].SetActive(true);
		}
		else
		{
			// With iSlotMax at 3, the only remaining remainder for a non-negative index is 2, so
			// the current slot ends its page.
			iSlotSelected = 2;
			iSlot1 = iCurrentData - 2;
			iSlot2 = iCurrentData - 1;
			iSlot3 = iCurrentData;

			GO_DataUnselected[2].SetActive(false);
			GO_DataSelected[2].SetActive(true);
		}

		//슬롯 데이터 
		Txt_Data[0].text = (iSlot1 + 1).ToString();
		// Every label is derived from iSlot1 and shown one-based, so absolute slots 6, 7 and 8
		// display as 7, 8 and 9.
		Txt_Data[1].text = (iSlot1 + 2).ToString();
		Txt_Data[2].text = (iSlot1 + 3).ToString();

		//페이지 번호
		Txt_Page.text = (iCurrentPage + 1) + " / " + iSavePageMax.ToString();
		// Redraws all three previews from the cache. LoadSlot replaces SD_Data for each non-empty
		// slot, so SD_Data afterwards holds the last non-empty slot drawn.
		LoadSlot(0, iSlot1);
		LoadSlot(1, iSlot2);
		LoadSlot(2, iSlot3);
	}
	//세이브로드 나가기 버튼 
	public void OnClickSaveLoadExit()
	{
		SC_Sounds.PlayClick();

		// Resets all three highlights to unselected. InitSaveLoad only switches one highlight on
		// and never switches the others off, so without this reset a stale highlight would remain
		// on the next open.
		for (int i = 0; i < iSlotMax; i++)
		{
			GO_DataSelected[i].SetActive(false);
			GO_DataUnselected[i].SetActive(true);
		}

		GO_SaveLoad.SetActive(false);

		// Hides the window first, then tells the game controller that save/load mode is over.
		GC_Controller.SaveLoadExit();
	}
	//슬롯 선택하기
	public void OnSelectedSlot(int iParam)
	{
		SC_Sounds.PlayClick();

		// iParam is a preview position and must be 0 to 2, since it indexes the highlight arrays
		// directly. The old highlight is cleared before iSlotSelected changes, so exactly one
		// position stays highlighted.
		GO_DataSelected[iSlotSelected].SetActive(false);
		GO_DataUnselected[iSlotSelected].SetActive(true);

		iSlotSelected = iParam;
		GO_DataSelected[iSlotSelected].SetActive(true);
		GO_DataUnselected[iSlotSelected].SetActive(false);

		// Maps the chosen position to its absolute slot on the page shown. On page 2, position 1
		// sets iCurrentData to 7, which save, load and paging then use.
		switch (iSlotSelected)
		{
			case 0:
				iCurrentData = iSlot1;
				break;
			case 1:
				iCurrentData = iSlot2;
				break;
			case 2:
				iCurrentData = iSlot3;
				break;
		}
	}
	//다음 페이지 버튼
	public void OnClickNext()
	{
		SC_Sounds.PlayClick();

		// Stops on the last page. At page 99 the next page would be 100, which is not below
		// iSavePageMax, so the click only plays the sound.
		if (iCurrentPage + 1 >= iSavePageMax)
		{
			return;
		}

		// Hides the highlight before the page moves; it comes back only if the selected save is on
		// the new page.
		GO_DataSelected[iSlotSelected].SetActive(false);
		GO_DataUnselected[iSlotSelected].SetActive(true);

		iCurrentPage++;
		// All three visible slots shift by one page, so 6, 7 and 8 become 9, 10 and 11.
		// iCurrentData itself does not change when paging.
		iSlot1 += iSlotMax;
		iSlot2 += iSlotMax;
		iSlot3 += iSlotMax;

		//선택된 슬롯 체크하기 
		if ((iCurrentData == iSlot1) || (iCurrentData == iSlot2) || (iCurrentData == iSlot3))
		{
			// iSlotSelected and iCurrentData are only ever set together, by InitSaveLoad and
			// OnSelectedSlot. So when iCurrentData lies on this page, it sits at position
			// iSlotSelected, and that highlight is the right one to show.
			GO_DataSelected[iSlotSelected].SetActive(true);
			GO_DataUnselected[iSlotSelected].SetActive(false);
		}

		//페이지 번호
		Txt_Page.text = (iCurrentPage + 1) + " / " + iSavePageMax.ToString();
		//슬롯 데이터 
		Txt_Data[0].text = (iSlot1 + 1).ToString();
		Txt_Data[1].text = (iSlot1 + 2).ToString();
		Txt_Data[2].text = (iSlot1 + 3).ToString();

		LoadSlot(0, iSlot1);
		LoadSlot(1, iSlot2);
		LoadSlot(2, iSlot3);
	}
	//이전 페이지 버튼
	public void OnClickBefore()
	{
		SC_Sounds.PlayClick();

		// Stops on the first page, where the page index would drop below 0. The rest mirrors
		// OnClickNext, with every slot moving back by three.
		if ((iCurrentPage - 1) < 0)
		{
			return;
		}

		GO_DataSelected[iSlotSelected].SetActive(false);
		GO_DataUnselected[iSlotSelected].SetActive(true);

		iCurrentPage--;
		iSlot1 -= iSlotMax;
		iSlot2 -= iSlotMax;
		iSlot3 -= iSlotMax;

		//선택된 슬롯 체크하기 
		if ((iCurrentData == iSlot1) || (iCurrentData == iSlot2) || (iCurrentData == iSlot3))
		{
			GO_DataSelected[iSlotSelected].SetActive(true);
			GO_DataUnselected[iSlotSelected].SetActive(false);
		}

		//페이지 번호
		Txt_Page.text = (iCurrentPage + 1) + " / " + iSavePageMax.ToString();
		//슬롯 데이터 
		Txt_Data[0].text = (iSlot1 + 1).ToString();
		Txt_Data[1].text = (iSlot1 + 2).ToString();
		Txt_Data[2].text = (iSlot1 + 3).ToString();

		LoadSlot(0, iSlot1);
		LoadSlot(1, iSlot2);
		LoadSlot(2, iSlot3);
	}
	//삭제 버튼
	public void OnClickDeleteData()
	{
		SC_Sounds.PlayClick();

		// Only hands the request to IC_Controller.DeleteSave; the clearing itself is done by
		// DeleteData when it is called.
		IC_Controller.DeleteSave();
	}
	public void DeleteData()
	{
		// The slot cleared is the one at position iSlotSelected on the page shown, found below
		// from iSlot1 to iSlot3. It stays 0 only if iSlotSelected is outside 0 to 2.
		int iCurrentPageSlot = 0;

		// Resets the preview to the same look LoadSlot gives an empty slot. Every optional part is
		// hidden, and the face and front hair are redrawn from the catalogue codes "A0000" and
		// "C0000" rather than hidden.
		GO_DataHairBack[iSlotSelected].SetActive(false);
		GO_DataFaceAdorment[iSlotSelected].SetActive(false);
		GO_DataShirt[iSlotSelected].SetActive(false);
		GO_DataPants[iSlotSelected].SetActive(false);	
		GO_DataOnepiece[iSlotSelected].SetActive(false);
		GO_DataPose[iSlotSelected].SetActive(false);	
		GO_DataSocks[iSlotSelected].SetActive(false);
		GO_DataShoes[iSlotSelected].SetActive(false);
		GO_DataAccGlass[iSlotSelected].SetActive(false);
		GO_DataAccHairband[iSlotSelected].SetActive(false);
		GO_DataAccNecklace[iSlotSelected].SetActive(false);
		GO_DataAccEarring[iSlotSelected].SetActive(false);
		GO_DataAccBag[iSlotSelected].SetActive(false);

		LoadClothes(iSlotSelected, GO_DataFace[iSlotSelected], (int)PastelsIndex.SkinA, "A0000");
		LoadClothes(iSlotSelected, GO_DataHairFront[iSlotSelected], (int)PastelsIndex.HairFrontC, "C0000");

		if (iSlotSelected == 0)
		{
			iCurrentPageSlot = iSlot1;
		}
		else if (iSlotSelected == 1)
		{
			iCurrentPageSlot = iSlot2;
		}
		else if (iSlotSelected == 2)
		{
			iCurrentPageSlot = iSlot3;
		}

		// Updates both the cache and the stored key, then saves the prefs at once, so a later
		// OnClickSave or OnClickLoad sees this slot as empty.
		sSaveData[iCurrentPageSlot] = "empty";
		ObscuredPrefs.SetString("SaveData" + iCurrentPageSlot, "empty");
		ObscuredPrefs.Save();
	}

	//세이브 버튼
	public void OnClickSave()
	{
		SC_Sounds.PlayClick();

		// An occupied slot is passed to IC_Controller.SaveOverwrite instead of being written here.
		// An empty slot is written straight away by SaveData.
		if (sSaveData[iCurrentData] != "empty")
		{
			IC_Controller.SaveOverwrite();
		}
		else
		{
			SaveData();
		}
	}

	//데이터 세이브하기
	public void SaveData()
	{
		//뒷머리일때
		//Hair + Back
		if (GO_HairBack.activeSelf)
		{
			// Each part stores its sprite name. If the fifth character of that name is not "0",
			// the animator controller's name is stored instead; LoadClothes later picks the Images
			// or ImagesAni folder by the same character. Positions are cast to int, so a local x
			// of 12.7 is saved as 12.
			SD_Data.sHairBack = GO_HairBack.GetComponent<Image>().sprite.name;

			// The sprite name needs at least five characters, or Substring throws and nothing is
			// saved.
			if (!SD_Data.sHairBack.Substring(4, 1).Equals("0"))
			{
				SD_Data.sHairBack = GO_HairBack.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iHairBackX = (int)GO_HairBack.transform.localPosition.x;
			SD_Data.iHairBackY = (int)GO_HairBack.transform.localPosition.y;
		}
		else
		{
			// Only the name is replaced by "none". The previous X and Y stay in SD_Data, but every
			// loader skips a part named "none".
			SD_Data.sHairBack = "none";
		}
		//얼굴장식일때
		//Face + Adornment
		if (GO_FaceAdorment.activeSelf)
		{
			SD_Data.sFaceAdorment = GO_FaceAdorment.GetComponent<Image>().sprite.name;

			if (!SD_Data.sFaceAdorment.Substring(4, 1).Equals("0"))
			{
				SD_Data.sFaceAdorment = GO_FaceAdorment.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iFaceAdormentX = (int)GO_FaceAdorment.transform.localPosition.x;
			SD_Data.iFaceAdormentY = (int)GO_FaceAdorment.transform.localPosition.y;
		}
		else
		{
			SD_Data.sFaceAdorment = "none";
		}
		//얼굴일때
		//Face
		SD_Data.sFace = GO_Face.GetComponent<Image>().sprite.name;

		// Face and front hair have no activeSelf check, so they are always saved with a real name.
		// This matches LoadSlot and OnClickLoad, which always draw both.
		if (!SD_Data.sFace.Substring(4, 1).Equals("0"))
		{
			SD_Data.sFace = GO_Face.GetComponent<Animator>().runtimeAnimatorController.name;
		}

		SD_Data.iFaceX = (int)GO_Face.transform.localPosition.x;
		SD_Data.iFaceY = (int)GO_Face.transform.localPosition.y;
		//옷일때
		//Shirt
		if (GO_Shirt.activeSelf)
		{
			SD_Data.sShirt = GO_Shirt.GetComponent<Image>().sprite.name;

			if (!SD_Data.sShirt.Substring(4, 1).Equals("0"))
			{
				SD_Data.sShirt = GO_Shirt.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iShirtX = (int)GO_Shirt.transform.localPosition.x;
			SD_Data.iShirtY = (int)GO_Shirt.transform.localPosition.y;
		}
		else
		{
			SD_Data.sShirt = "none";
		}
		//하의일때
		//Pants
		if (GO_Pants.activeSelf)
		{
			SD_Data.sPants = GO_Pants.GetComponent<Image>().sprite.name;

			if (!SD_Data.sPants.Substring(4, 1).Equals("0"))
			{
				SD_Data.sPants = GO_Pants.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iPantsX = (int)GO_Pants.transform.localPosition.x;
			SD_Data.iPantsY = (int)GO_Pants.transform.localPosition.y;
		}
		else
		{
			SD_Data.sPants = "none";
		}
		//원피스일때
		//One-piece
		if (GO_Onepiece.activeSelf)
		{
			SD_Data.sOnepiece = GO_Onepiece.GetComponent<Image>().sprite.name;

			if (!SD_Data.sOnepiece.Substring(4, 1).Equals("0"))
			{
				SD_Data.sOnepiece = GO_Onepiece.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iOnepieceX = (int)GO_Onepiece.transform.localPosition.x;
			SD_Data.iOnepieceY = (int)GO_Onepiece.transform.localPosition.y;
		}
		else
		{
			SD_Data.sOnepiece = "none";
		}
		//포즈일때
		//Pose
		if (GO_Pose.activeSelf)
		{
			SD_Data.sPose = GO_Pose.GetComponent<Image>().sprite.name;

			if (!SD_Data.sPose.Substring(4, 1).Equals("0"))
			{
				SD_Data.sPose = GO_Pose.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iPoseX = (int)GO_Pose.transform.localPosition.x;
			SD_Data.iPoseY = (int)GO_Pose.transform.localPosition.y;
		}
		else
		{
			SD_Data.sPose = "none";
		}
		//앞머리일때
		//Hair + Front
		SD_Data.sHairFront = GO_HairFront.GetComponent<Image>().sprite.name;

		if (!SD_Data.sHairFront.Substring(4, 1).Equals("0"))
		{
			SD_Data.sHairFront = GO_HairFront.GetComponent<Animator>().runtimeAnimatorController.name;
		}

		SD_Data.iHairFrontX = (int)GO_HairFront.transform.localPosition.x;
		SD_Data.iHairFrontY = (int)GO_HairFront.transform.localPosition.y;
		//양말/스타킹일때
		//Socks + Stockings
		if (GO_Socks.activeSelf)
		{
			SD_Data.sSocks = GO_Socks.GetComponent<Image>().sprite.name;

			if (!SD_Data.sSocks.Substring(4, 1).Equals("0"))
			{
				SD_Data.sSocks = GO_Socks.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iSocksX = (int)GO_Socks.transform.localPosition.x;
			SD_Data.iSocksY = (int)GO_Socks.transform.localPosition.y;
		}
		else
		{
			SD_Data.sSocks = "none";
		}
		//신발일때
		//Shoes
		if (GO_Shoes.activeSelf)
		{
			SD_Data.sShoes = GO_Shoes.GetComponent<Image>().sprite.name;

			if (!SD_Data.sShoes.Substring(4, 1).Equals("0"))
			{
				SD_Data.sShoes = GO_Shoes.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iShoesX = (int)GO_Shoes.transform.localPosition.x;
			SD_Data.iShoesY = (int)GO_Shoes.transform.localPosition.y;
		}
		else
		{
			SD_Data.sShoes = "none";
		}
		//안경일때
		//Glass
		if (GO_AccGlass.activeSelf)
		{
			SD_Data.sAccGlass = GO_AccGlass.GetComponent<Image>().sprite.name;

			if (!SD_Data.sAccGlass.Substring(4, 1).Equals("0"))
			{
				SD_Data.sAccGlass = GO_AccGlass.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iAccGlassX = (int)GO_AccGlass.transform.localPosition.x;
			SD_Data.iAccGlassY = (int)GO_AccGlass.transform.localPosition.y;
		}
		else
		{
			SD_Data.sAccGlass = "none";
		}
		//머리띠일때
		//Hairband
		if (GO_AccHairband.activeSelf)
		{
			SD_Data.sAccHairband = GO_AccHairband.GetComponent<Image>().sprite.name;

			if (!SD_Data.sAccHairband.Substring(4, 1).Equals("0"))
			{
				SD_Data.sAccHairband = GO_AccHairband.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iAccHairbandX = (int)GO_AccHairband.transform.localPosition.x;
			SD_Data.iAccHairbandY = (int)GO_AccHairband.transform.localPosition.y;
		}
		else
		{
			SD_Data.sAccHairband = "none";
		}
		//목걸이일때
		//Necklace
		if (GO_AccNecklace.activeSelf)
		{
			SD_Data.sAccNecklace = GO_AccNecklace.GetComponent<Image>().sprite.name;

			if (!SD_Data.sAccNecklace.Substring(4, 1).Equals("0"))
			{
				SD_Data.sAccNecklace = GO_AccNecklace.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iAccNecklaceX = (int)GO_AccNecklace.transform.localPosition.x;
			SD_Data.iAccNecklaceY = (int)GO_AccNecklace.transform.localPosition.y;
		}
		else
		{
			SD_Data.sAccNecklace = "none";
		}
		//귀걸이일때
		//Earring
		if (GO_AccEarring.activeSelf)
		{
			SD_Data.sAccEarring = GO_AccEarring.GetComponent<Image>().sprite.name;

			if (!SD_Data.sAccEarring.Substring(4, 1).Equals("0"))
			{
				SD_Data.sAccEarring = GO_AccEarring.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iAccEarringX = (int)GO_AccEarring.transform.localPosition.x;
			SD_Data.iAccEarringY = (int)GO_AccEarring.transform.localPosition.y;
		}
		else
		{
			SD_Data.sAccEarring = "none";
		}
		//가방일때
		//Bag
		if (GO_AccBag.activeSelf)
		{
			SD_Data.sAccBag = GO_AccBag.GetComponent<Image>().sprite.name;

			if (!SD_Data.sAccBag.Substring(4, 1).Equals("0"))
			{
				SD_Data.sAccBag = GO_AccBag.GetComponent<Animator>().runtimeAnimatorController.name;
			}

			SD_Data.iAccBagX = (int)GO_AccBag.transform.localPosition.x;
			SD_Data.iAccBagY = (int)GO_AccBag.transform.localPosition.y;
		}
		else
		{
			SD_Data.sAccBag = "none";
		}

		//무늬 스티커, 말풍선, 폰트가 1개 이상 있을 때 초기화 
		if (SD_Data.iCountEtc > 0)
		{
			// SD_Data may hold a slot that LoadSlot or OnClickLoad has just deserialized. Old
			// sticker, bubble and font entries are therefore cleared and their counts zeroed
			// before the live lists are copied in; otherwise fewer items now would leave earlier
			// entries counted.
			for (int i = 0; i < SD_Data.iCountEtc; i++)
			{
				SD_Data.sEtc[i] = null;
				SD_Data.iEtcX[i] = 0;
				SD_Data.iEtcY[i] = 0;
			}
			SD_Data.iCountEtc = 0;
		}
		if (SD_Data.iCountSpeechBubble > 0)
		{
			for (int i = 0; i < SD_Data.iCountSpeechBubble; i++)
			{
				SD_Data.sSpeechBubble[i] = null;
				SD_Data.iSpeechBubbleX[i] = 0;
				SD_Data.iSpeechBubbleY[i] = 0;
			}
			SD_Data.iCountSpeechBubble = 0;
		}
		if (SD_Data.iCountFont > 0)
		{
			for (int i = 0; i < SD_Data.iCountFont; i++)
			{
				SD_Data.sFont[i] = null;
				SD_Data.iFontX[i] = 0;
				SD_Data.iFontY[i] = 0;
			}
			SD_Data.iCountFont = 0;
		}

		//무늬스티커, 말풍선, 폰트 가져오기
		System.Collections.Generic.List<GameObject> GO_ListEtc = GC_Controller.GetListEtc();
		// The three lists come from the game controller at save time; their order becomes the
		// stored order and, through OnClickLoad, the order items are recreated in.
		System.Collections.Generic.List<GameObject> GO_ListSpeechBubble = GC_Controller.GetListSpeechBubble();
		System.Collections.Generic.List<GameObject> GO_ListFont = GC_Controller.GetListFont();

		///////////////////////
		//무늬스티커 세이브하기
		///////////////////////
		if (GO_ListEtc.Count > 0)
		{
			// Each list must fit the capacity of its SD_Data arrays. The count is written first,
			// then entries 0 to Count - 1 are filled in list order, using the same
			// sprite-or-animator naming and integer positions as the single parts.
			SD_Data.iCountEtc = GO_ListEtc.Count;

			for (int i = 0; i < GO_ListEtc.Count; i++)
			{
				SD_Data.sEtc[i] = GO_ListEtc[i].GetComponent<Image>().sprite.name;

				if (!SD_Data.sEtc[i].Substring(4, 1).Equals("0"))
				{
					SD_Data.sEtc[i] = GO_ListEtc[i].GetComponent<Animator>().runtimeAnimatorController.name;
				}

				SD_Data.iEtcX[i] = (int)GO_ListEtc[i].transform.localPosition.x;
				SD_Data.iEtcY[i] = (int)GO_ListEtc[i].transform.localPosition.y;
			}
		}

		///////////////////////
		//말풍선 세이브하기
		///////////////////////
		if (GO_ListSpeechBubble.Count > 0)
		{
			// Speech bubbles follow the same rules as stickers. An empty list leaves
			// iCountSpeechBubble at the 0 set above.
			SD_Data.iCountSpeechBubble = GO_ListSpeechBubble.Count;

			for (int i = 0; i < GO_ListSpeechBubble.Count; i++)
			{
				SD_Data.sSpeechBubble[i] = GO_ListSpeechBubble[i].GetComponent<Image>().sprite.name;

				if (!SD_Data.sSpeechBubble[i].Substring(4, 1).Equals("0"))
				{
					SD_Data.sSpeechBubble[i] = GO_ListSpeechBubble[i].GetComponent<Animator>().runtimeAnimatorController.name;
				}

				SD_Data.iSpeechBubbleX[i] = (int)GO_ListSpeechBubble[i].transform.localPosition.x;
				SD_Data.iSpeechBubbleY[i] = (int)GO_ListSpeechBubble[i].transform.localPosition.y;
			}
		}

		///////////////////////
		//폰트 세이브하기
		///////////////////////
		if (GO_ListFont.Count > 0)
		{
			// Fonts follow the same rules. Each entry stores its sprite or animator name and its
			// truncated local position.
			SD_Data.iCountFont = GO_ListFont.Count;

			for (int i = 0; i < GO_ListFont.Count; i++)
			{
				SD_Data.sFont[i] = GO_ListFont[i].GetComponent<Image>().sprite.name;

				if (!SD_Data.sFont[i].Substring(4, 1).Equals("0"))
				{
					SD_Data.sFont[i] = GO_ListFont[i].GetComponent<Animator>().runtimeAnimatorController.name;
				}

				SD_Data.iFontX[i] = (int)GO_ListFont[i].transform.localPosition.x;
				SD_Data.iFontY[i] = (int)GO_ListFont[i].transform.localPosition.y;
			}
		}

		//배경 세이브하기 
		SD_Data.iBackgroundIndex = GC_Controller.GetBackgroundIndex();


		// The whole SaveData is serialized with BinaryFormatter, turned into Base64 and stored
		// both in the cache and under "SaveData" plus the absolute index, for example "SaveData7".
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, SD_Data);

		sSaveData[iCurrentData] = Convert.ToBase64String(ms.GetBuffer());
		ObscuredPrefs.SetString("SaveData" + iCurrentData, sSaveData[iCurrentData]);

		// Records this slot as the singleton's current slot, then redraws only the selected
		// preview from the new string.
		S_Singleton.SetCurrentData(iCurrentData);
		LoadSlot(iSlotSelected, iCurrentData);
	}

	//데이터 로드하기 버튼 
	public void OnClickLoad()
	{
		SC_Sounds.PlayClick();

		// An empty slot only triggers the info controller's empty notice. The character and the
		// singleton's current slot are left unchanged.
		if (sSaveData[iCurrentData] == "empty")
		{
			//세이브 데이터가 없을 때 표시 
			IC_Controller.LoadEmpty();
			return;
		}
		else
		{
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(sSaveData[iCurrentData]));
			// Replaces the shared SD_Data with the stored copy. Face and front hair are always
			// rebuilt, and any part saved as "none" is hidden on the live character.
			SD_Data = (SaveData)bf.Deserialize(ms);
			
			//얼굴
			LoadData(GO_Face, (int)PastelsIndex.SkinA, SD_Data.sFace, SD_Data.iFaceX, SD_Data.iFaceY);
			//얼굴장식
			if (!SD_Data.sFaceAdorment.Equals("none"))
			{
				LoadData(GO_FaceAdorment, (int)PastelsIndex.AdornmentB, SD_Data.sFaceAdorment, SD_Data.iFaceAdormentX, SD_Data.iFaceAdormentY);
			}
			else
			{
				GO_FaceAdorment.SetActive(false);
			}
			//앞머리
			LoadData(GO_HairFront, (int)PastelsIndex.HairFrontC, SD_Data.sHairFront, SD_Data.iHairFrontX, SD_Data.iHairFrontY);
			//뒷머리
			if (!SD_Data.sHairBack.Equals("none"))
			{
				LoadData(GO_HairBack, (int)PastelsIndex.HairBackD, SD_Data.sHairBack, SD_Data.iHairBackX, SD_Data.iHairBackY);
			}
			else
			{
				GO_HairBack.SetActive(false);
			}
			//원피스
			if (!SD_Data.sOnepiece.Equals("none"))
			{
				LoadData(GO_Onepiece, (int)PastelsIndex.DressE, SD_Data.sOnepiece, SD_Data.iOnepieceX, SD_Data.iOnepieceY);
			}
			else
			{
				GO_Onepiece.SetActive(false);
			}
			//옷
			if (!SD_Data.sShirt.Equals("none"))
			{
				LoadData(GO_Shirt, (int)PastelsIndex.ShirtF, SD_Data.sShirt, SD_Data.iShirtX, SD_Data.iShirtY);
			}
			else
			{
				GO_Shirt.SetActive(false);
			}
			//하의
			if (!SD_Data.sPants.Equals("none"))
			{
				// A lower-body code that starts with "G" is looked up in the PantsG category and
				// any other in SkirtH. LoadSlot makes the same test for the previews.
				if (SD_Data.sPants.Substring(0, 1) == "G")
				{
					LoadData(GO_Pants, (int)PastelsIndex.PantsG, SD_Data.sPants, SD_Data.iPantsX, SD_Data.iPantsY);
				}
				else
				{
					LoadData(GO_Pants, (int)PastelsIndex.SkirtH, SD_Data.sPants, SD_Data.iPantsX, SD_Data.iPantsY);
				}

			}
			else
			{
				GO_Pants.SetActive(false);
			}
			//포즈
			if (!SD_Data.sPose.Equals("none"))
			{
				LoadData(GO_Pose, (int)PastelsIndex.PoseI, SD_Data.sPose, SD_Data.iPoseX, SD_Data.iPoseY);
			}
			else
			{
				GO_Pose.SetActive(false);
			}
			//양말/스타킹
			if (!SD_Data.sSocks.Equals("none"))
			{
				LoadData(GO_Socks, (int)PastelsIndex.SocksJ, SD_Data.sSocks, SD_Data.iSocksX, SD_Data.iSocksY);
			}
			else
			{
				GO_Socks.SetActive(false);
			}
			//신발
			if (!SD_Data.sShoes.Equals("none"))
			{
				LoadData(GO_Shoes, (int)PastelsIndex.ShoesK, SD_Data.sShoes, SD_Data.iShoesX, SD_Data.iShoesY);
			}
			else
			{
				GO_Shoes.SetActive(false);
			}
			//안경
			if (!SD_Data.sAccGlass.Equals("none"))
			{
				LoadData(GO_AccGlass, (int)PastelsIndex.AccGlassL, SD_Data.sAccGlass, SD_Data.iAccGlassX, SD_Data.iAccGlassY);
			}
			else
			{
				GO_AccGlass.SetActive(false);
			}

			//머리띠
			if (!SD_Data.sAccHairband.Equals("none"))
			{
				LoadData(GO_AccHairband, (int)PastelsIndex.AccHairbandM, SD_Data.sAccHairband, SD_Data.iAccHairbandX, SD_Data.iAccHairbandY);
			}
			else
			{
				GO_AccHairband.SetActive(false);
			}

			//목걸이
			if (!SD_Data.sAccNecklace.Equals("none"))
			{
				LoadData(GO_AccNecklace, (int)PastelsIndex.AccNecklaceN, SD_Data.sAccNecklace, SD_Data.iAccNecklaceX, SD_Data.iAccNecklaceY);
			}
			else
			{
				GO_AccNecklace.SetActive(false);
			}
			//귀걸이
			if (!SD_Data.sAccEarring.Equals("none"))
			{
				LoadData(GO_AccEarring, (int)PastelsIndex.AccEarringO, SD_Data.sAccEarring, SD_Data.iAccEarringX, SD_Data.iAccEarringY);
			}
			else
			{
				GO_AccEarring.SetActive(false);
			}
			//가방
			if (!SD_Data.sAccBag.Equals("none"))
			{
				LoadData(GO_AccBag, (int)PastelsIndex.AccBagP, SD_Data.sAccBag, SD_Data.iAccBagX, SD_Data.iAccBagY);
			}
			else
			{
				GO_AccBag.SetActive(false);
			}

			//무늬스티커, 말풍선, 폰트 매뉴얼로 했을 때 리스트 초기화 
			GC_Controller.InitMultiItems();

			//무늬스티커
			for (int i = 0; i < SD_Data.iCountEtc; i++)
			{
				LoadDataMultiItems((int)PastelsIndex.EtcQ, SD_Data.sEtc[i], SD_Data.iEtcX[i], SD_Data.iEtcY[i]);
			}

			//말풍선
			for (int i = 0; i < SD_Data.iCountSpeechBubble; i++)
			{
				LoadDataMultiItems((int)PastelsIndex.SpeechBubbleR, SD_Data.sSpeechBubble[i], SD_Data.iSpeechBubbleX[i], SD_Data.iSpeechBubbleY[i]);
			}

			//폰트 
			for (int i = 0; i < SD_Data.iCountFont; i++)
			{
				LoadDataMultiItems((int)PastelsIndex.FontS, SD_Data.sFont[i], SD_Data.iFontX[i], SD_Data.iFontY[i]);
			}

			// LoadChangeItemsName runs once per category, and only when that category has at least
			// one restored item.
			if (SD_Data.iCountEtc > 0)
			{
				GC_Controller.LoadChangeItemsName((int)PastelsIndex.EtcQ);
			}
			if (SD_Data.iCountSpeechBubble > 0)
			{
				GC_Controller.LoadChangeItemsName((int)PastelsIndex.SpeechBubbleR);
			}
			if (SD_Data.iCountFont > 0)
			{
				GC_Controller.LoadChangeItemsName((int)PastelsIndex.FontS);
			}

			//배경 
			GC_Controller.AppliedBackground(SD_Data.iBackgroundIndex);
		}

		// Reached only after a successful load, since the empty case returns earlier.
		S_Singleton.SetCurrentData(iCurrentData);
	}

	//복제해오기
	void LoadData(GameObject GO_Clothes, int iCategory, string sCode, int iPositionX, int iPositionY)
	{
		// For adornment, shirt and necklace, a 7-character name is cut to 6; for every other
		// category, a 6-character name is cut to 5. The result is matched against each catalogue
		// sCode, and the first match wins. With no match iChoice stays 0, so the first entry is
		// used. The live part is then built by GC_Controller.LoadClothes at the saved position.
		int iChoice = 0;

		if (iCategory == (int)PastelsIndex.AdornmentB || iCategory == (int)PastelsIndex.ShirtF || iCategory == (int)PastelsIndex.AccNecklaceN)
		{
			if (sCode.Length == 7)
			{
				sCode = sCode.Substring(0, 6);
			}
		}
		else
		{
			if (sCode.Length == 6)
			{
				sCode = sCode.Substring(0, 5);
			}
		}

		for (int i = 0; i < GC_Controller.PD_Data[iCategory].Llist.Count; i++)
		{
			if (sCode == GC_Controller.PD_Data[iCategory].Llist[i].sCode)
			{
				iChoice = i;
				break;
			}
		}

		GC_Controller.LoadClothes(GO_Clothes, iCategory, iChoice, iPositionX, iPositionY);
	}
	void LoadDataMultiItems(int iCategory, string sCode, int iPositionX, int iPositionY)
	{
		// Uses the 6-to-5 trim for every multi-item category, plus the same first-match lookup
		// that falls back to entry 0. Each call then adds one item through
		// GC_Controller.LoadMultiItems at its saved position.
		int iChoice = 0;

		if (sCode.Length == 6)
		{
			sCode = sCode.Substring(0, 5);
		}

		for (int i = 0; i < GC_Controller.PD_Data[iCategory].Llist.Count; i++)
		{
			if (sCode == GC_Controller.PD_Data[iCategory].Llist[i].sCode)
			{
				iChoice = i;
				break;
			}
		}

		GC_Controller.LoadMultiItems(iCategory, iChoice, iPositionX, iPositionY);
	}
	/// <summary>
	/// Draws one preview position from one absolute slot and never touches the live character.
	/// Unlike LoadData, size and position come from the catalogue rather than from the save.
	/// </summary>
	void LoadSlot(int iSlot, int iData)
	{
		//세이브 데이터 없을 때 초기화
		if (sSaveData[iData] == "empty")
		{
			//얼굴
			LoadClothes(iSlot, GO_DataFace[iSlot], (int)PastelsIndex.SkinA, "A0000");
			//앞머리
			LoadClothes(iSlot, GO_DataHairFront[iSlot], (int)PastelsIndex.HairFrontC, "C0000");
			// Empty-slot look: default face and front hair with every other part hidden.
			// DeleteData sets the same look when it clears a slot.
			GO_DataHairBack[iSlot].SetActive(false);
			GO_DataFaceAdorment[iSlot].SetActive(false);
			GO_DataShirt[iSlot].SetActive(false);
			GO_DataPants[iSlot].SetActive(false);
			GO_DataOnepiece[iSlot].SetActive(false);
			GO_DataPose[iSlot].SetActive(false);
			GO_DataSocks[iSlot].SetActive(false);
			GO_DataShoes[iSlot].SetActive(false);
			GO_DataAccGlass[iSlot].SetActive(false);
			GO_DataAccHairband[iSlot].SetActive(false);
			GO_DataAccNecklace[iSlot].SetActive(false);
			GO_DataAccEarring[iSlot].SetActive(false);
			GO_DataAccBag[iSlot].SetActive(false);
		}
		else
		{
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(sSaveData[iData]));
			// Overwrites the shared SD_Data. That is why SaveData, run after paging or opening the
			// window, must clear the counts it inherits from the last slot drawn.
			SD_Data = (SaveData)bf.Deserialize(ms);

			//얼굴
			LoadClothes(iSlot, GO_DataFace[iSlot], (int)PastelsIndex.SkinA, SD_Data.sFace);
			//얼굴장식
			if (!SD_Data.sFaceAdorment.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataFaceAdorment[iSlot], (int)PastelsIndex.AdornmentB, SD_Data.sFaceAdorment);
			}
			else
			{
				GO_DataFaceAdorment[iSlot].SetActive(false);
			}
			//앞머리
			LoadClothes(iSlot, GO_DataHairFront[iSlot], (int)PastelsIndex.HairFrontC, SD_Data.sHairFront);
			//뒷머리
			if (!SD_Data.sHairBack.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataHairBack[iSlot], (int)PastelsIndex.HairBackD, SD_Data.sHairBack);
			}
			else
			{
				GO_DataHairBack[iSlot].SetActive(false);
			}
			//원피스
			if (!SD_Data.sOnepiece.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataOnepiece[iSlot], (int)PastelsIndex.DressE, SD_Data.sOnepiece);
			}
			else
			{
				GO_DataOnepiece[iSlot].SetActive(false);
			}
			//옷
			if (!SD_Data.sShirt.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataShirt[iSlot], (int)PastelsIndex.ShirtF, SD_Data.sShirt);
			}
			else
			{
				GO_DataShirt[iSlot].SetActive(false);
			}
			//하의
			if (!SD_Data.sPants.Equals("none"))
			{
				if (SD_Data.sPants.Substring(0, 1) == "G")
				{
					LoadClothes(iSlot, GO_DataPants[iSlot], (int)PastelsIndex.PantsG, SD_Data.sPants);
				}
				else
				{
					LoadClothes(iSlot, GO_DataPants[iSlot], (int)PastelsIndex.SkirtH, SD_Data.sPants);
				}

			}
			else
			{
				GO_DataPants[iSlot].SetActive(false);
			}
			//포즈
			if (!SD_Data.sPose.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataPose[iSlot], (int)PastelsIndex.PoseI, SD_Data.sPose);
			}
			else
			{
				GO_DataPose[iSlot].SetActive(false);
			}
			//양말/스타킹
			if (!SD_Data.sSocks.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataSocks[iSlot], (int)PastelsIndex.SocksJ, SD_Data.sSocks);
			}
			else
			{
				GO_DataSocks[iSlot].SetActive(false);
			}
			//신발
			if (!SD_Data.sShoes.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataShoes[iSlot], (int)PastelsIndex.ShoesK, SD_Data.sShoes);
			}
			else
			{
				GO_DataShoes[iSlot].SetActive(false);
			}
			//안경
			if (!SD_Data.sAccGlass.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataAccGlass[iSlot], (int)PastelsIndex.AccGlassL, SD_Data.sAccGlass);
			}
			else
			{
				GO_DataAccGlass[iSlot].SetActive(false);
			}
			//머리띠
			if (!SD_Data.sAccHairband.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataAccHairband[iSlot], (int)PastelsIndex.AccHairbandM, SD_Data.sAccHairband);
			}
			else
			{
				GO_DataAccHairband[iSlot].SetActive(false);
			}
			//목걸이
			if (!SD_Data.sAccNecklace.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataAccNecklace[iSlot], (int)PastelsIndex.AccNecklaceN, SD_Data.sAccNecklace);
			}
			else
			{
				GO_DataAccNecklace[iSlot].SetActive(false);
			}
			//귀걸이
			if (!SD_Data.sAccEarring.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataAccEarring[iSlot], (int)PastelsIndex.AccEarringO, SD_Data.sAccEarring);
			}
			else
			{
				GO_DataAccEarring[iSlot].SetActive(false);
			}
			//가방
			if (!SD_Data.sAccBag.Equals("none"))
			{
				LoadClothes(iSlot, GO_DataAccBag[iSlot], (int)PastelsIndex.AccBagP, SD_Data.sAccBag);
			}
			else
			{
				GO_DataAccBag[iSlot].SetActive(false);
			}
		}
	}

	//의상 불러오기
	void LoadClothes(int iSlot, GameObject GO_Clothes, int iCategory, string sCode)
	{
		// Applies the matched catalogue entry's size and local position to a preview part, loads
		// its sprite from Resources, and shows it. For three categories it also moves the part in
		// the sibling order.
		int iChoice = 0;
		string sLoadResourcesPath = string.Empty;

		// Same trimming rule as LoadData: adornment, shirt and necklace names go from 7 characters
		// to 6, and all others from 6 to 5.
		if (iCategory == (int)PastelsIndex.AdornmentB || iCategory == (int)PastelsIndex.ShirtF || iCategory == (int)PastelsIndex.AccNecklaceN)
		{
			if (sCode.Length == 7)
			{
				sCode = sCode.Substring(0, 6);
			}
		}
		else
		{
			if (sCode.Length == 6)
			{
				sCode = sCode.Substring(0, 5);
			}
		}

		for (int i = 0; i < GC_Controller.PD_Data[iCategory].Llist.Count; i++)
		{
			if (sCode == GC_Controller.PD_Data[iCategory].Llist[i].sCode)
			{
				iChoice = i;
				break;
			}
		}

		// iChoice stays 0 when no sCode matches, so an unknown code draws the first catalogue
		// entry with that entry's size and position.
		V_ClothesSize.x = GC_Controller.PD_Data[iCategory].Llist[iChoice].iWidth;
		V_ClothesSize.y = GC_Controller.PD_Data[iCategory].Llist[iChoice].iHeight;
		GO_Clothes.GetComponent<RectTransform>().sizeDelta = V_ClothesSize;

		V_ClothesPosition.x = GC_Controller.PD_Data[iCategory].Llist[iChoice].iXPosition;
		V_ClothesPosition.y = GC_Controller.PD_Data[iCategory].Llist[iChoice].iYPosition;
		GO_Clothes.transform.localPosition = V_ClothesPosition;

		// The fifth character picks the folder: "0" loads from Images, anything else from
		// ImagesAni. The subfolder letter is 'A' plus the category index, so a category index of 2
		// with code "C0000" loads "Images/C/C0000".
		if (sCode.Substring(4, 1).Equals("0"))
		{
			sLoadResourcesPath = "Images/" + (char)('A' + iCategory) + "/";
		}
		else
		{
			sLoadResourcesPath = "ImagesAni/" + (char)('A' + iCategory) + "/";
		}
		
		// Resources.Load returns null when no sprite exists at that path, in which case the Image
		// is left without a sprite.
		GO_Clothes.GetComponent<Image>().sprite = Resources.Load<Sprite>(sLoadResourcesPath + sCode);

		GO_Clothes.SetActive(true);

		//얼굴장식 위치
		if (iCategory == (int)PastelsIndex.AdornmentB)
		{
			// For adornment, shirt and necklace, the sixth character sets the layer. "D" places
			// the part right after one reference sibling, and any other value right before a
			// different one. The code must therefore have at least six characters, which the
			// 7-to-6 trim keeps.
			if (sCode.Substring(5, 1).Equals("D"))
			{
				// Under a UI parent, sibling order is draw order, with later siblings drawn on
				// top. Placing the part right after the body draws it just above the body.
				GO_DataFaceAdorment[iSlot].transform.SetSiblingIndex(GO_DataBody[iSlot].transform.GetSiblingIndex() + 1);
			}
			else
			{
				GO_DataFaceAdorment[iSlot].transform.SetSiblingIndex(GO_DataSocks[iSlot].transform.GetSiblingIndex() - 1);
			}
		}
		//옷 위치
		if (iCategory == (int)PastelsIndex.ShirtF)
		{
			if (sCode.Substring(5, 1).Equals("D"))
			{
				// A shirt code with "D" is placed right after the shoes; any other shirt goes
				// right before the one-piece.
				GO_DataShirt[iSlot].transform.SetSiblingIndex(GO_DataShoes[iSlot].transform.GetSiblingIndex() + 1);
			}
			else
			{
				GO_DataShirt[iSlot].transform.SetSiblingIndex(GO_DataOnepiece[iSlot].transform.GetSiblingIndex() - 1);
			}
		}
		//목걸이, 넥타이 위치
		if (iCategory == (int)PastelsIndex.AccNecklaceN)
		{
			if (sCode.Substring(5, 1).Equals("D"))
			{
				// A necklace code with "D" is placed right after the one-piece; any other necklace
				// goes right before the front hair.
				GO_DataAccNecklace[iSlot].transform.SetSiblingIndex(GO_DataOnepiece[iSlot].transform.GetSiblingIndex() + 1);
			}
			else
			{
				GO_DataAccNecklace[iSlot].transform.SetSiblingIndex(GO_DataHairFront[iSlot].transform.GetSiblingIndex() - 1);
			}
		}
	}

}
