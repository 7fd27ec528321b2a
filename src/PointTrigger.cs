/*
 * Scoring trigger: when a collider tagged Ball enters, it plays a hit effect, reports points
 * through the static Point callback, and then sets the shared multiplier to the same value. In
 * sudden death and challenge modes it can also be moved under the FrameMove object and swung from
 * side to side.
 */
using UnityEngine;
using DG.Tweening;

public class PointTrigger : MonoBehaviour 
{

	public static System.Action<int> Point;

	public static bool canMove;


    public Cloth cloth;

    public GameObject effect1;
    public GameObject effect2;

	void Start()
	{
		if (PublicData.PlayModel == 2) {
			
			canMove = true;
		} 
		else {
			canMove = false;
		}
	}

	void Update()
	{
		if (PublicData.PlayModel == 3 || PublicData.PlayModel == 2) 
		{
			// canMove is cleared first so the swing is set up only once. Start sets it only in
			// sudden death, so in challenge mode nothing here starts the swing.
			if (canMove) {
				canMove = false;
				transform.SetParent (GameObject.FindGameObjectWithTag ("FrameMove").transform);
				transform.parent.transform.DOLocalMoveX ( 0.03f, 1).SetEase (Ease.Linear).OnComplete(()=>
					{
						// After one second moving right, the parent yoyos between the two offsets,
						// taking two seconds each way.
						transform.parent.transform.DOLocalMoveX(-0.03f,2).SetEase(Ease.Linear).SetLoops(1000, LoopType.Yoyo);
					
				}
					
					);
			}
		}
	}


	void OnTriggerEnter(Collider col)
	{





		if (col.transform.CompareTag ("Ball")&&Point!=null) 
		{

            if(Congratulate.index <=3)
            {
                GameObject effect= Instantiate(effect1);
                effect.transform.position=transform.position+new Vector3(0,0.2f,0);
                effect.transform.SetParent(transform);
                Destroy(effect,1);
            }
            else
            {
                GameObject effect = Instantiate(effect2);
                effect.transform.position=transform.position;
                effect.transform.SetParent(transform);
                Destroy(effect,1);
            }
            // Points are the combo index plus 1, with a minimum of 2: index 0 or 1 gives 2, and
            // index 4 gives 5. The multiplier gets the same value 0.1 seconds later.
            if (Congratulate.index < 2)
            {
                Point(2);
            }

            else
            {
                Point(Congratulate.index + 1);
            }
            Invoke("SetRultiplier",0.1f);
		}
	}

	void SetRultiplier()
	{
		if (Congratulate.index < 2)
		{
			Rultiplier.rultiplier = 2;
		}

		else
		{
			Rultiplier.rultiplier = Congratulate.index + 1;
		}
			
	}
}
