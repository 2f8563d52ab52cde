using UnityEngine;
using UnityEngine.UI;

public class InGame : MonoBehaviour
{
	GameObject player,endPoint;
	public Image fillImg;
	public Text currentLvl,nextLvl;
	private float playerPosX;

	// Start is called before the first frame update
	void Start()
	{
		player=GameObject.Find("part-3");
		endPoint=GameObject.FindGameObjectWithTag("Finish");
		int level=PlayerPrefs.GetInt("level",0);
		currentLvl.text=level.ToString();
		nextLvl.text=(level+1).ToString();
	}

	// Update is called once per frame
	void Update()
	{
		// The bar only moves forward; moving back leaves it where it was.
		if(player.transform.position.x<=playerPosX)
		{
			return;
		}
		playerPosX=player.transform.position.x;
		// Assumes the start is near x = 0; for example, x 30 with the finish at 60 gives 0.5,
		// capped at 1.
		float progress=Mathf.Min(1,playerPosX/endPoint.transform.position.x);
		fillImg.fillAmount=progress;
	}
}
