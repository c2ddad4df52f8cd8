/*
 * Works out one attack or heal value for a player class from per-class random ranges and skill
 * bonuses, and works out how much adrenaline a class gains. CalcDMG and AdrenalineCalc share the
 * class numbers 1 to 3 and read skill bonuses from the same per-class arrays, indexed by skillTree
 * position. The modifier fields are zeroed at the start of each call, so one call's bonuses never
 * carry into the next.
 */
using UnityEngine;

public class Calculation : MonoBehaviour {
	private float dmgMod;
	private float hitMod;
	private float critMod;
	private float healMod;
	
	private float finalHit;
	private float adrenGain;
	private float adrenMod;

	// Class Skills[Skill what it does]
	// Follow Index 1-then the other skill
	public float[] c1Skills = new float[5] {0.1f,0.05f,0.2f,0.05f,0.05f};
	/// <summary>
	/// Index meaning, as read by the methods: 0 heal, 1 damage, 2 adrenaline, 3 hit, 4 crit.
	/// </summary>
	public float[] c2Skills = new float[5] {0.05f,0.15f,0.05f,0.10f,0.10f};
	public float[] c3Skills = new float[5] {0.2f,0.10f,0.05f,0.05f,0.05f};
	
	// Set the min and max for rand
	public int[] c1DmgRange = new int[2] {10,20};
	/// <summary>
	/// The integer Random.Range excludes its max, so {10,20} rolls 10 to 19.
	/// </summary>
	public int[] c2DmgRange = new int[2] {15,25};
	public int[] c3DmgRange = new int[2] {12,22};

	public int[] c1HealRange = new int[2] {7,10};
	public int[] c2HealRange = new int[2] {1,8};
	public int[] c3HealRange = new int[2] {10,15};

	void Start () {
		// Seeds Unity's generator from the current time, so rolls differ between runs.
		Random.seed = (int)System.DateTime.Now.ToBinary();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public int CalcDMG(int playerClass, bool[] skillTree, int attackCode){
		dmgMod = 0;
		critMod = 0;
		hitMod = 0;
		healMod = 0;
		// Attack decider
		// 1 - Light Attack
		// 2 - Medium Attack
		// 3 - Heavy Attack
		// 4 - Heal
		if(attackCode == 1 || attackCode == 2 || attackCode == 3){
			// What class, check booleans
			switch(playerClass){
			case 1:
				if(skillTree[1]){
					dmgMod += c1Skills[1];
				}
				if(skillTree[3]){
					hitMod += c1Skills[3];
				}
				if(skillTree[4]){
					critMod += c1Skills[4];
				}
				finalHit = Random.Range(c1DmgRange[0],c1DmgRange[1]);

				break;
			case 2:
				if(skillTree[1]){
					dmgMod += c2Skills[1];
				}
				if(skillTree[3]){
					hitMod += c2Skills[3];
				}
				if(skillTree[4]){
					critMod += c2Skills[4];
				}
				finalHit = Random.Range(c2DmgRange[0],c2DmgRange[1]);
				break;
			case 3:
				if(skillTree[1]){
					dmgMod += c3Skills[1];
				}
				if(skillTree[3]){
					hitMod += c3Skills[3];
				}
				if(skillTree[4]){
					critMod += c3Skills[4];
				}
				finalHit = Random.Range(c3DmgRange[0],c3DmgRange[1]);
				break;
			}

			// Calculate miss

			if(Random.Range(1,Mathf.CeilToInt((5)+((5)*hitMod))) == 1){
				// Miss roll: with no hit bonus Range(1,5) gives 1 to 4, a 1 in 4 miss. With 0.05,
				// the upper bound is ceil(5.25)=6, a 1 in 5 miss.
				return 0;
			}

			// Calculate Attack Type Modifier
			if(attackCode == 2){
				// Medium adds 10% and heavy adds 20%, e.g. 15 becomes 18.
				finalHit = finalHit + (finalHit*.1f);
			}
			if(attackCode == 3){
				finalHit = finalHit + (finalHit*.20f);
			}
			// Calculate crit
			if(Random.Range(Mathf.CeilToInt((1)+((1)*critMod)),10+1) == 10){
				// Crit roll: with no bonus it is 1 to 10, so 1 in 10. With 0.05 the low bound is
				// ceil(1.05)=2, so 1 in 9. It only raises the GM flag and does not change the
				// damage.
				this.gameObject.GetComponent<GM>().showCrit = true;
			}
			// Calculating the final value of the attack

			return (int)Mathf.Round(finalHit+(finalHit*dmgMod));

		} else if(attackCode == 4){
			// The heal path uses skill index 0 and the heal ranges, and applies no miss, crit or
			// attack-type step.
			switch(playerClass){
			case 1:
				if(skillTree[0]){
					healMod += c1Skills[0];
				}
				finalHit = Random.Range(c1HealRange[0],c1HealRange[1]);
				break;
			case 2:
				if(skillTree[0]){
					healMod += c2Skills[0];
				}
				finalHit = Random.Range(c2HealRange[0],c2HealRange[1]);
				break;
			case 3:
				if(skillTree[0]){
					healMod += c3Skills[0];
				}
				finalHit = Random.Range(c3HealRange[0],c3HealRange[1]);
				break;
			}
			// Negated so callers can apply heals and damage the same way, e.g. a roll of 8 with a
			// 0.05 bonus gives -8.
			return -(int)Mathf.Round(finalHit+(finalHit*healMod));
		}
		// Any attack code other than 1 to 4 yields zero.
		return 0;
	}

	public int AdrenalineCalc(int playerClass, bool[] skillTree){
		adrenMod = 0;
		adrenGain = 0;
		switch(playerClass){
		case 1:
			if(skillTree[2]){
				adrenMod += c1Skills[2];
			}
			// For example, class 1 with the skill gives 30+25*(0.2*1.5)=37.5, which rounds to 38.
			adrenGain = 30+(25*(adrenMod*1.5f));
			break;
		case 2:
			if(skillTree[2]){
				adrenMod += c2Skills[2];
			}
			adrenGain = 20+(25*(adrenMod*1.5f));
			break;
		case 3:
			if(skillTree[2]){
				adrenMod += c3Skills[2];
			}
			adrenGain = 25+(25*(adrenMod*1.5f));
			break;
		}
		return (int)Mathf.Round(adrenGain);
	}
}
