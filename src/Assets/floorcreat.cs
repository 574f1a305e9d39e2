/*
 * Builds the course ahead of the player one floor piece at a time and puts an enemy, a prop or
 * `gb_null` on each piece. Every piece carries its own floorcreat, and in FixedUpdate it spawns
 * one successor and later destroys itself once the player has passed. In normal play, creatfloor
 * picks a layout and hands it to Instantiatefloor, which places the prefab and calls
 * InstantiateEnmy for each child. In boss scenes, flags pick a pattern that reports to
 * BossManager. Static lists and counters tie every instance to one shared run state.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class floorcreat : MonoBehaviour
{
	/// <summary>
	/// Runs once when the piece appears, so a boss floor that needs objects on its own children
	/// gets them before its first FixedUpdate.
	/// </summary>
	private void Start()
	{
		// Cleared so that this piece spawns exactly one successor from the update methods.
		this.iscreat = false;
		// In the new-year setting outside a boss scene, the object placed on floors is a coin
		// flip. Random.Range(0,2) on ints returns 0 or 1, so each outcome is 50%.
		if(GameSetting.isNewYear && !(GameManger._instance.isBossScence))
		{
            if(UnityEngine.Random.Range(0,2) == 0)
            {
				this.enmy = GameManger._instance.enemyNianShou;
			}
            else
            {
				this.enmy = GameManger._instance.enemy;
            }
		}
		// ZhiNian and HengNian floors decorate their own children at start. The other boss
		// patterns decorate pieces as they spawn them.
		if(this.isZhiNianBoss || this.isHengNianBoss)
		{
			this.BossModecreatfloor();
		}
	}

	/// <summary>
	/// Each mode method checks isBossScence with the opposite sense, so exactly one of the two acts
	/// on any step.
	/// </summary>
	private void FixedUpdate()
	{
		this.TraditionModeUpdate();
		this.BossModeUpdate();
	}

	public void TraditionModeUpdate()
	{
		if(!(this.isBossScence))
		{
            // The iscreat guard limits each piece to one successor. While floorlist holds 9 or
            // more entries, no piece spawns, so the chain waits until the list shrinks.
            if(!(this.iscreat) && floorcreat.floorlist.Count < 9)
            {
				this.creatfloor();
				this.iscreat = true;
            }
            // Destroys the piece once it is more than 10 units behind the player along z. For
            // example, floor z 5 and player z 16 give -11, which is below -10.
            if(this.transform.position.z - playercontrol._instance.transform.position.z < -10f)
            {
                // `&&` binds tighter than `||`, so this reads as (tag xiaokuai and isGuMu) or
                // isbenghuai or isxuefeng. Those pieces sit one level deeper, so their grandparent
                // is destroyed instead of the parent.
                if(this.transform.gameObject.CompareTag("xiaokuai") && this.isGuMu || this.isbenghuai || this.isxuefeng)
                {
					UnityEngine.Object.Destroy(this.transform.parent.parent.gameObject);
				}
                else
                {
					UnityEngine.Object.Destroy(this.transform.parent.gameObject);
				}
			}
		}
	}

	public void BossModeUpdate()
	{
        // All boss spawning stops as soon as the boss's life reaches 0. The pattern flags are
        // tested independently, so one piece could run more than one pattern.
        if(this.isBossScence && BossManager._instance.bossLifeValue > 0f)
        {
            if(this.isChenNianBoss)
            {
				// Time accumulates until it passes a random interval. The first interval is 0.6 s,
				// and each later one is drawn from 0.1–1 s.
				this.mTime += UnityEngine.Time.deltaTime;
                if(this.mTime > this.mTagetTime)
                {
					this.mTagetTime = UnityEngine.Random.Range(0.1f, 1f);
					UnityEngine.GameObject newFloor;
					UnityEngine.Vector3 spawnPos = new UnityEngine.Vector3(0f, 3f, -90f);
					float offsetX = 0f;
					// Integer Range(1,3) gives 1 or 2. With offsetX at 0, both lanes resolve to x
					// 0, at height 3 and z -90.
					int lane = UnityEngine.Random.Range(1, 3);
					int floorType = UnityEngine.Random.Range(0, 2);
					if(lane == 0)
					{
						spawnPos = new UnityEngine.Vector3(0f, spawnPos.y, spawnPos.z);
					}
                    else if(lane == 1)
                    {
						spawnPos = new UnityEngine.Vector3(offsetX, spawnPos.y, spawnPos.z);
					} 
                    else if(lane == 2)
                    {
						spawnPos = new UnityEngine.Vector3(-offsetX, spawnPos.y, spawnPos.z);
					}
                    // The cap here is 15 entries. When the list is full, the timer still resets at
                    // the end, so that tick is skipped rather than retried.
                    if(floorcreat.floorlist.Count < 15)
                    {
                        // Type 0 uses afloor with the enemy on it. Type 1 uses bfloor with
                        // `gb_null`.
                        if(floorType == 0)
                        {
							newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, spawnPos, UnityEngine.Quaternion.identity);
							this.BossModeChenNianCreatFloor(true, newFloor);
						}
                        else
                        {
							newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.bfloor, spawnPos, UnityEngine.Quaternion.identity);
							this.BossModeChenNianCreatFloor(false, newFloor);
						}
					}
					this.mTime = 0f;
				}
			}
            if(this.isHengNianBoss)
            {
			}
            if(this.isZhiNianBoss)
            {
                // Stacks the next afloor 13.74 units above this piece, at x 0 and z 0, while the
                // list holds fewer than 30 entries.
                if(!(this.iscreat) && floorcreat.floorlist.Count < 30)
                {
					UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(0f, this.transform.position.y + 13.74f, 0f), UnityEngine.Quaternion.identity);
					this.iscreat = true;
                }
                if(this.iscreat)
                {
                    // A stacked piece is removed once it is more than 30 units above the player.
                    if(this.transform.position.y - playercontrol._instance.transform.position.y > 30f)
                    {
						UnityEngine.Object.Destroy(this.transform.parent.gameObject);
					}
				}
			}
            if(this.isTanNianBoss)
            {
                if(!(this.iscreat))
                {
                    // The next link spawns only after the boss target is more than 1.5 ×
                    // TanLanBossLenh behind this piece in z. With the default 4.5 the limit is
                    // 6.75, so piece z 10 and target z 3 give -7, and the link spawns.
                    if((BossManager._instance.targetPos.transform.position.z - this.transform.position.z) < -this.TanLanBossLenh * 1.5f)
                    {
						// Direction 0 goes straight. Direction 1 adds +X and +Y, 2 adds -X and -Y,
						// 3 adds +Y and 4 adds -Y. For directions 1–4, jumpChoice 1 doubles the z
						// gap and places `gb_null` instead of the enemy. Direction 0 keeps a
						// single gap either way.
						int direction = UnityEngine.Random.Range(0, 5);
						int jumpChoice = UnityEngine.Random.Range(0, 2);
						UnityEngine.GameObject newFloor = null;
						if(direction == 0)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 1)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x + this.TanLanBossX, this.transform.parent.transform.position.y + this.TanLanBossY, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x + this.TanLanBossX, this.transform.parent.transform.position.y + this.TanLanBossY, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 2)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x - this.TanLanBossX, this.transform.parent.transform.position.y - this.TanLanBossY, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x - this.TanLanBossX, this.transform.parent.transform.position.y - this.TanLanBossY, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 3)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y + this.TanLanBossY, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y + this.TanLanBossY, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 4)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y - this.TanLanBossY, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y - this.TanLanBossY, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						// Every value 0–4 is handled, so newFloor is set by this point. Its
						// position becomes the reference that BossManager reads for the chain.
						this.iscreat = true;
						BossManager._instance.TanNianCreatNum++;
						BossManager._instance.TanNianLastPos = newFloor.transform.position;
					}
				}
                // Removed once the piece is more than 15 units past the player in +z.
                if(this.transform.position.z - playercontrol._instance.transform.position.z > 15f)
                {
					UnityEngine.Object.Destroy(this.transform.parent.gameObject);
				}
			}
            if(this.isWangNianBoss)
            {
                if(!(this.iscreat))
                {
                    // Same trigger as the TanNian chain, but the target must be more than 2 ×
                    // TanLanBossLenh behind, which is 9 with the default.
                    if((BossManager._instance.targetPos.transform.position.z - this.transform.position.z) < -this.TanLanBossLenh * 2f)
                    {
						int direction = UnityEngine.Random.Range(0, 3);
						int jumpChoice = UnityEngine.Random.Range(0, 2);
						UnityEngine.GameObject newFloor = null;
                        // At or beyond +TanLanBossX, the direction is redrawn from 0, 2 or 3.
                        // Every one of these either holds x or moves it by -TanLanBossX.
                        if(this.transform.parent.transform.position.x >= this.TanLanBossX)
                        {
							int rightChoice = UnityEngine.Random.Range(0, 3);
                            if(rightChoice == 0)
                            {
								direction = 0;
							}
                            if(rightChoice == 1)
                            {
								direction = 2;
							}
                            if(rightChoice == 2)
                            {
								direction = 3;
							}
						}
                        // Integer Range(0,2) yields 0 or 1, so at or beyond -TanLanBossX only
                        // straight or +X is possible. Starting at x 0 with the default 0.2, the
                        // chain's x stays among -0.2, 0 and 0.2.
                        if(this.transform.parent.transform.position.x <= -this.TanLanBossX)
                        {
							int leftChoice = UnityEngine.Random.Range(0, 2);
                            if(leftChoice == 0)
                            {
								direction = 0;
							}
                            if(leftChoice == 1)
                            {
								direction = 1;
							}
                            if(leftChoice == 2)
                            {
								direction = 3;
							}
						}
                        // Direction 0 always uses a single gap and places the enemy. Direction 3
                        // always moves -X with a doubled gap and places `gb_null`.
                        if(direction == 0)
                        {
							newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
							this.BossModeWangNianCreatFloor(false, newFloor);
						}
						if(direction == 1)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x + this.TanLanBossX, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x + this.TanLanBossX, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 2)
						{
                            if(jumpChoice == 0)
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x - this.TanLanBossX, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(false, newFloor);
							}
                            else
                            {
								newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x - this.TanLanBossX, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
								this.BossModeWangNianCreatFloor(true, newFloor);
							}
						}
						if(direction == 3)
						{
							newFloor = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.afloor, new UnityEngine.Vector3(this.transform.parent.transform.position.x - this.TanLanBossX, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z - 2f * this.TanLanBossLenh), UnityEngine.Quaternion.identity);
							this.BossModeWangNianCreatFloor(true, newFloor);
						}
						this.iscreat = true;
						BossManager._instance.WangNianCreatNum++;
						// Writes the same TanNianLastPos field as the TanNian chain but counts in
						// WangNianCreatNum.
						BossManager._instance.TanNianLastPos = newFloor.transform.position;
					}
				}
				// This chain uses a 13-unit removal distance in place of TanNian's 15.
				if(this.transform.position.z - playercontrol._instance.transform.position.z > 13f)
				{
					UnityEngine.Object.Destroy(this.transform.parent.gameObject);
				}
			}
		}
	}

	public void BossModeStart()
	{
	}

	/// <summary>
	/// Each target (the transform's children, or the HenNianEnemy list for HengNian) gets `gb_null`
	/// or the enemy 50/50, at the target's own world height. Each target is then registered in both
	/// shared lists.
	/// </summary>
	public void BossModecreatfloor()
	{
        if(this.isBossScence)
        {
            if(!(this.isHengNianBoss))
            {
                for(int i = 0; i < this.transform.childCount; i++)
                {
                    if(UnityEngine.Random.Range(0,2) == 0)
                    {
						this.BossModeInstantiateEnmy(this.transform.GetChild(i).gameObject, playercontrol._instance.gb_null, this.transform.GetChild(i).gameObject.transform.position.y);
					}
                    else
                    {
						this.BossModeInstantiateEnmy(this.transform.GetChild(i).gameObject, this.enmy, this.transform.GetChild(i).gameObject.transform.position.y);
					}
					floorcreat.floorlist.Add(this.transform.GetChild(i).gameObject);
					floorcreat.movelist.Add(this.transform.GetChild(i).gameObject);
                }
            }
            else
            {
                for(int k = 0; k < this.HenNianEnemy.Count; k++)
                {
                    if(UnityEngine.Random.Range(0,2) == 0)
                    {
						this.BossModeInstantiateEnmy(this.HenNianEnemy[k].gameObject, playercontrol._instance.gb_null, this.HenNianEnemy[k].gameObject.transform.position.y);
					}
                    else
                    {
						this.BossModeInstantiateEnmy(this.HenNianEnemy[k].gameObject, this.enmy, this.HenNianEnemy[k].gameObject.transform.position.y);
					}
					floorcreat.floorlist.Add(this.HenNianEnemy[k].gameObject);
					floorcreat.movelist.Add(this.HenNianEnemy[k].gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Expects the spawned prefab's decorated object at child 0 of child 0. A prefab without that
	/// nesting fails at GetChild. When isjump is true the spot gets `gb_null`; otherwise it gets
	/// the enemy.
	/// </summary>
	public void BossModeWangNianCreatFloor(bool isjump, UnityEngine.GameObject targetGb)
	{
        if(!(isjump))
        {
			this.BossModeInstantiateEnmy(targetGb.transform.GetChild(0).GetChild(0).gameObject, this.enmy, targetGb.transform.GetChild(0).GetChild(0).gameObject.transform.position.y);
		}
        else
        {
			this.BossModeInstantiateEnmy(targetGb.transform.GetChild(0).GetChild(0).gameObject, playercontrol._instance.gb_null, targetGb.transform.GetChild(0).GetChild(0).gameObject.transform.position.y);
		}
		floorcreat.floorlist.Add(targetGb.transform.GetChild(0).GetChild(0).gameObject);
		floorcreat.movelist.Add(targetGb.transform.GetChild(0).GetChild(0).gameObject);
	}

	/// <summary>
	/// Decorates the spawned root itself. The height of 0 is overridden because
	/// BossModeInstantiateEnmy parents the object to the root for ChenNian and zeroes its local
	/// position.
	/// </summary>
	public void BossModeChenNianCreatFloor(bool isjump, UnityEngine.GameObject targetGb)
	{
        if(!(isjump))
        {
			this.BossModeInstantiateEnmy(targetGb.transform.gameObject, this.enmy, 0f);
		}
        else
        {
			this.BossModeInstantiateEnmy(targetGb.transform.gameObject, playercontrol._instance.gb_null, 0f);
		}
		floorcreat.floorlist.Add(targetGb.gameObject);
		floorcreat.movelist.Add(targetGb.gameObject);
	}

	/// <summary>
	/// Picks the next piece's layout from random codes and overrides, then calls Instantiatefloor
	/// once with an x offset (width), a height, a z distance (gap or 3 × gap) and a prefab. Later
	/// overrides win over earlier ones.
	/// </summary>
	public void creatfloor()
	{
		float offsetX = 0f;
        // Computes this piece's lane x from the parent's x and the piece's own local x. For
        // example, parent x 3 with local x -1.5 gives 1.5. An x of exactly 0 takes the first
        // branch.
        if(this.transform.parent.position.x >= 0f)
        {
			offsetX = this.transform.parent.position.x - UnityEngine.Mathf.Abs(this.transform.localPosition.x);
		}
        else if(this.transform.parent.position.x <= 0f)
        {
			offsetX = this.transform.parent.position.x + UnityEngine.Mathf.Abs(this.transform.localPosition.x);
		}
		// centerType is used when the piece is centred: 0 and 5 go straight (5 jumps), 1 and 3
		// move -x (3 jumps), and 2 and 4 move +x (4 jumps). sideType is used off-centre: 0 keeps
		// the lane, 1 steps toward the centre and 2 jumps toward it.
		int centerType = UnityEngine.Random.Range(0, 5);
		int sideType = UnityEngine.Random.Range(0, 3);
		int floorKind = UnityEngine.Random.Range(0, 3);
		// Each prefab array needs at least one entry. Range(0,0) returns 0, so indexing an empty
		// array throws.
		int index1 = UnityEngine.Random.Range(0, this.floorprefab_1.Length);
		int index2 = UnityEngine.Random.Range(0, this.floorprefab_2.Length);
		int index3 = UnityEngine.Random.Range(0, this.floorprefab_3.Length);
		float sideOffset = 1.5f;
		float gap = 1.25f;
		UnityEngine.GameObject prefab1 = this.floorprefab_1[index1];
		UnityEngine.GameObject prefab2 = this.floorprefab_2[index2];
		UnityEngine.GameObject prefab3 = this.floorprefab_3[index3];
        // After a piece tagged xiaokuai, the next layout is forced to a jump.
        if(floorcreat.floorlist.Count > 0 && floorcreat.floorlist[floorcreat.floorlist.Count - 1].CompareTag("xiaokuai"))
        {
			centerType = UnityEngine.Random.Range(3, 5);
			sideType = 2;
		}
        // The last two prefabs of floorprefab_1 also force a jump. With a one-element array, index
        // 0 is the last one, so that prefab always forces a jump.
        if(index1 == this.floorprefab_1.Length - 1 || index1 == this.floorprefab_1.Length - 2)
        {
			centerType = UnityEngine.Random.Range(3, 5);
			sideType = 2;
		}
        // foward counts non-straight centred moves and same-lane side moves. After two of them,
        // the next layout cannot be centre code 0 or side code 0, and the count restarts.
        if(floorcreat.foward > 1)
        {
			centerType = UnityEngine.Random.Range(1, 5);
			sideType = UnityEngine.Random.Range(1, 3);
			floorcreat.foward = 0;
            if(index1 == 4 || index1 == 5)
            {
				centerType = UnityEngine.Random.Range(3, 5);
				sideType = 2;
			}
		}
        // Until the first-open flag equals 1, the first 20 floors never jump and use prefab 0.
        // Floors 20–39 always jump. Each branch draws down its help counter.
        if(PlayerPrefs.GetInt("fristopengame", 0) != 1)
        {
            if(floorcreat.num_floor < 20)
            {
				centerType = UnityEngine.Random.Range(0, 3);
				sideType = UnityEngine.Random.Range(0, 2);
				floorKind = 0;
				prefab1 = this.floorprefab_1[0];
				floorcreat.help_attack_num--;
			}
            else if(floorcreat.num_floor >= 20 && floorcreat.num_floor < 40)
            {
				centerType = UnityEngine.Random.Range(3, 5);
				sideType = 2;
				floorKind = 0;
				floorcreat.help_jump_num--;
			}
		}
        // A guzhen-tagged prefab restricts the centre codes to 0, 3 or 4 and the side codes to 0
        // or 2. It also switches to the second prefab set and widens the gap to 2.
        if(prefab1.CompareTag("guzhen"))
        {
			centerType = UnityEngine.Random.Range(1, 5);
			sideOffset = 1.5f;
			gap = 2f;
			int guzhenChoice = UnityEngine.Random.Range(0, 3);
            if(guzhenChoice == 0)
            {
				centerType = 0;
			}
            else if(guzhenChoice == 1)
            {
				centerType = 3;
			}
            else if(guzhenChoice == 2)
            {
				centerType = 4;
			}
			int guzhenSide = UnityEngine.Random.Range(0, 2);
            if(guzhenSide == 0)
            {
				sideType = 0;
			}
            else if(guzhenSide == 1)
            {
				sideType = 2;
			}
			floorKind = 1;
		}
        // GuMu pieces are always treated as centred, with a gap of 10. They go straight, or jump
        // straight after a xiaokuai piece.
        if(this.isGuMu)
        {
			offsetX = 0f;
			gap = 10f;
			int guMuChoice = UnityEngine.Random.Range(0, 2);
            if(guMuChoice == 0)
            {
				centerType = 0;
				prefab1 = this.floorprefab_1[0];
                if(floorcreat.floorlist.Count > 0 && floorcreat.floorlist[floorcreat.floorlist.Count - 1].CompareTag("xiaokuai"))
                {
					centerType = 5;
				}
			}
            else
            {
				centerType = 0;
				prefab1 = this.floorprefab_2[index2];
                if(floorcreat.floorlist.Count > 0 && floorcreat.floorlist[floorcreat.floorlist.Count - 1].CompareTag("xiaokuai"))
                {
					centerType = 5;
				}
			}
		}
        // FangJian pieces are centred and either go straight or jump. Their jump later doubles the
        // gap to 5.
        if(this.isFangJian)
        {
			offsetX = 0f;
			gap = 2.5f;
			int fangJianChoice = UnityEngine.Random.Range(0, 2);
            if(fangJianChoice == 0)
            {
				centerType = 0;
			}
            else
            {
				centerType = 5;
			}
		}
        if(this.isbenghuai)
        {
			sideOffset = 2f;
			gap = 2.5f;
		}
        if(this.isLockRotate)
        {
			floorKind = 0;
			sideOffset = 2.5f;
			gap = 2.5f;
		}
        if(this.isShanDao)
        {
			sideOffset = 2f;
			gap = 4f;
		}
        if(this.isShenDao)
        {
			sideOffset = 2f;
		}
        // In the tutorial setting, the first prefab set is always used, overriding any earlier
        // choice.
        if(GameSetting.isJiaoCheng)
        {
			floorKind = 0;
		}
        // With an x offset beyond ±5, none of the three branches runs and no successor is spawned.
        if(offsetX == 0f)
        {
            if(centerType == 0)
            {
				this.Instantiatefloor(false, 0f, 0.0017f, gap, prefab1, this.enmy, 0f, 0f);
			}
            if(this.isFangJian)
            {
                if(centerType == 5)
                {
					this.Instantiatefloor(true, 0f, 0.0017f, 2f * gap, prefab1, this.enmy, 0f, 0f);
				}
			} 
            else if(centerType == 5)
            {
				this.Instantiatefloor(true, 0f, 0.0017f, gap, prefab1, this.enmy, 0f, 0f);
			}
            if(centerType == 1)
            {
                if(floorKind == 0)
                {
					this.Instantiatefloor(false, -sideOffset, 0.0016f, gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(false, -sideOffset, 0.00015f, gap, prefab2, this.enmy, 0f, 0f);
				}
                else if(floorKind == 2)
                {
					this.Instantiatefloor(false, -sideOffset, 0.0014f, gap, prefab3, this.enmy, 0f, 120f);
				}
				floorcreat.foward++;
			}
            if(centerType == 3)
            {
                // For a guzhen prefab, the jump switches to the third set and doubles the sideways
                // step. The same doubling applies to code 4 and to side code 2.
                if(prefab1.CompareTag("guzhen"))
                {
					floorKind = 2;
				}
                if(floorKind == 0)
                {
					this.Instantiatefloor(true, -sideOffset, 0.0013f, 3f * gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(true, -sideOffset, 0.0012f, 3f * gap, prefab2, this.enmy, 0f, 0f);
				}
                else if(floorKind == 2)
                {
                    if(prefab1.CompareTag("guzhen"))
                    {
						this.Instantiatefloor(true, -2f * sideOffset, 0.0011f, 3f * gap, prefab3, this.enmy, 0f, 120f);
					}
                    else
                    {
						this.Instantiatefloor(true, -sideOffset, 0.0011f, 3f * gap, prefab3, this.enmy, 0f, 120f);
					}
				}
				floorcreat.foward++;
			}
            if(centerType == 2)
            {
                if(floorKind == 0)
                {
					this.Instantiatefloor(false, sideOffset, 0.001f, gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(false, sideOffset, 0.009f, gap, prefab2, this.enmy, 0f, 240f);
				}
                else if(floorKind == 2)
                {
					this.Instantiatefloor(false, sideOffset, 0.008f, gap, prefab3, this.enmy, 0f, 0f);
				}
				floorcreat.foward++;
			}
            if(centerType == 4)
            {
                if(floorKind == 0)
                {
					this.Instantiatefloor(true, sideOffset, 0.002f, 3f * gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(true, sideOffset, 0.0002f, 3f * gap, prefab2, this.enmy, 0f, 240f);
				}
                else if(floorKind == 2)
                {
                    if(prefab1.CompareTag("guzhen"))
                    {
						this.Instantiatefloor(true, 2f * sideOffset, 0.0001f, 3f * gap, prefab3, this.enmy, 0f, 0f);
					}
                    else
                    {
						this.Instantiatefloor(true, sideOffset, 0.0001f, 3f * gap, prefab3, this.enmy, 0f, 0f);
					}
				}
				floorcreat.foward++;
			}
		} 
        else if(offsetX <= 5f && offsetX > 0f)
        {
            if(sideType == 0)
            {
                if(floorKind == 0)
                {
					this.Instantiatefloor(false, 0f, 0.004f, gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(false, 0f, 0.003f, gap, prefab2, this.enmy, 0f, 240f);
				}
                else if(floorKind == 2)
                {
					this.Instantiatefloor(false, 0f, 0.005f, gap, prefab3, this.enmy, 0f, 0f);
				}
				floorcreat.foward++;
			}
            if(sideType == 1)
            {
				this.Instantiatefloor(false, -sideOffset, 0.0003f, gap, prefab1, this.enmy, 0f, 0f);
			}
            if(sideType == 2)
            {
                if(prefab1.CompareTag("guzhen"))
                {
					this.Instantiatefloor(true, -2f * sideOffset, 0.0004f, 3f * gap, prefab1, this.enmy, 0f, 0f);
				} 
                else
                {
					this.Instantiatefloor(true, -sideOffset, 0.0004f, 3f * gap, prefab1, this.enmy, 0f, 0f);
				}
			}
		} 
        else if(offsetX >= -5f && offsetX < 0f)
        {
            if(sideType == 0)
            {
                if(prefab1.CompareTag("guzhen"))
                {
					floorKind = 2;
				}
                if(floorKind == 0)
                {
					this.Instantiatefloor(false, 0f, 0.01f, gap, prefab1, this.enmy, 0f, 0f);
				}
                else if(floorKind == 1)
                {
					this.Instantiatefloor(false, 0f, 0.001f, gap, prefab2, this.enmy, 0f, 0f);
				}
                else if(floorKind == 2)
                {
					this.Instantiatefloor(false, 0f, 0.0002f, gap, prefab3, this.enmy, 0f, 120f);
				}
				floorcreat.foward++;
			}
            if(sideType == 1)
            {
				this.Instantiatefloor(false, sideOffset, 0.0003f, gap, prefab1, this.enmy, 0f, 0f);
			}
            if(sideType == 2)
            {
                if(prefab1.CompareTag("guzhen"))
                {
					this.Instantiatefloor(true, 2f * sideOffset, 0.0004f, 3f * gap, prefab1, this.enmy, 0f, 240f);
				} 
                else
                {
					this.Instantiatefloor(true, sideOffset, 0.0004f, 3f * gap, prefab1, this.enmy, 0f, 0f);
				}
			}
		}
	}

	/// <summary>
	/// Places one floor prefab at z = parent z + local z + length and registers its children.
	/// `width` shifts x from this piece's lane, and `higth` is the world y. A rotation of 120 or
	/// 240 is remapped to 0 or 180 for guzhen prefabs.
	/// </summary>
	public void Instantiatefloor(bool isjump, float width, float higth, float length, UnityEngine.GameObject floor, UnityEngine.GameObject enmy, float enmyhight, float roation_y)
	{
		UnityEngine.GameObject floorObject = null;
		float tiltZ = 0f;
        if(floor.CompareTag("guzhen"))
        {
            if(roation_y == 120f)
            {
				UnityEngine.Debug.Log("666666666666666666666666");
				roation_y = 0f;
			} 
            else if(roation_y == 240f)
            {
				roation_y = 180f;
			}
		}
        // FangJian pieces get a random tilt of ±35° on their first child, but only before the next
        // level switch.
        if(this.isFangJian && floorcreat.num_floor < floorcreat.num_creatfloor2chushi)
        {
			tiltZ = UnityEngine.Random.Range(-35f, 35f);
        }
        // Level switch: once num_floor reaches the threshold, the prefab becomes the next level's,
        // the sky colour target changes, the gap grows by 100, the piece is forced to be a jump,
        // and a coin-and-cloud arc fills the gap.
        if(floorcreat.num_floor >= floorcreat.num_creatfloor2chushi)
        {
			floorcreat.num_creat = floorcreat.current_num_creat;
			roation_y = 0f;
			UnityEngine.Debug.Log("666666666666666666666666");
            if(GameSetting.chooeslevel_num + 1 == 3)
            {
				floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
				GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
			} 
            else
            {
				floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
				GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
			}
			length += 100f;
			isjump = true;
			// Wraps the level index. When the level just used is the last, the index becomes -1,
			// so the next switch uses gamelevel[0]. For example, with 4 levels and index 2,
			// gamelevel[3] is used and the index becomes -1.
			if(GameSetting.chooeslevel_num + 1 == GameManger._instance.gamelevel.Length - 1)
			{
				GameSetting.chooeslevel_num = -1;
			} 
            else
            {
				GameSetting.chooeslevel_num++;
			}
			// Tested after the index has advanced. When the new index is 6, the arc ends 5 units
			// short of the gap rather than 1.5.
			if(GameSetting.chooeslevel_num == 6)
			{
				this.creathunhuo(length - 5f);
			} 
            else
            {
				this.creathunhuo(length - 1.5f);
			}
		}
        // FangJian pieces are placed at x 0, and the tilt is applied to child 0 after spawning.
        if(this.isFangJian && floorcreat.num_floor < floorcreat.num_creatfloor2chushi)
        {
			floorObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(floor, new UnityEngine.Vector3(0f, higth, this.transform.parent.position.z + this.transform.localPosition.z + length), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, roation_y, 0f)));
			floorObject.transform.GetChild(0).eulerAngles = new UnityEngine.Vector3(0f, 0f, tiltZ);
		} 
        else if(this.transform.parent.position.x >= 0f)
        {
            if(floorcreat.num_floor >= floorcreat.num_creatfloor2chushi)
            {
				// On a level switch the piece is placed at x -1.5. The threshold is then pushed up
				// by num_creatfloor2add, for example from 150 to 300.
				floorObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(floor, new UnityEngine.Vector3(-1.5f, higth, this.transform.parent.position.z + this.transform.localPosition.z + length), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, roation_y, tiltZ)));
				floorcreat.num_creatfloor2chushi += floorcreat.num_creatfloor2add;
			} 
            else
            {
				// This lands at the lane x computed in creatfloor plus width. The -x branch below
				// mirrors it.
				floorObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(floor, new UnityEngine.Vector3(this.transform.parent.position.x - UnityEngine.Mathf.Abs(this.transform.localPosition.x) + width, higth, this.transform.parent.position.z + this.transform.localPosition.z + length), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, roation_y, tiltZ)));
			}
		} 
        else if(this.transform.parent.position.x <= 0f)
        {
            if(floorcreat.num_floor >= floorcreat.num_creatfloor2chushi)
            {
				floorObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(floor, new UnityEngine.Vector3(-1.5f, higth, this.transform.parent.position.z + this.transform.localPosition.z + length), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, roation_y, tiltZ)));
				floorcreat.num_creatfloor2chushi += floorcreat.num_creatfloor2add;
			} 
            else
            {
				floorObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(floor, new UnityEngine.Vector3(this.transform.parent.position.x + UnityEngine.Mathf.Abs(this.transform.localPosition.x) + width, higth, this.transform.parent.position.z + this.transform.localPosition.z + length), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, roation_y, tiltZ)));
			}
		}
        // Every registered child goes into both floorlist and movelist. Each InstantiateEnmy call
        // also adds to num_floor, so a prefab with three children advances the count by three.
        if(!(isjump))
        {
            if(floorObject.transform.childCount > 1)
            {
                for(int i = 0; i < floorObject.transform.childCount; i++)
                {
					floorcreat.floorlist.Add(floorObject.transform.GetChild(i).gameObject);
					floorcreat.movelist.Add(floorObject.transform.GetChild(i).gameObject);
                    if(this.isFangJian && floorcreat.num_floor < floorcreat.num_creatfloor2chushi)
                    {
						this.InstantiateEnmy(floorObject.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
					} 
                    else
                    {
						this.InstantiateEnmy(floorObject.transform.GetChild(i).gameObject, enmy, enmyhight);
					}
                }
            } 
            else if(this.isFangJian && floorcreat.num_floor < floorcreat.num_creatfloor2chushi)
            {
				floorcreat.movelist.Add(floorObject.transform.GetChild(0).GetChild(0).gameObject);
				floorcreat.floorlist.Add(floorObject.transform.GetChild(0).GetChild(0).gameObject);
				this.InstantiateEnmy(floorObject.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
			} 
            else
            {
				floorcreat.movelist.Add(floorObject.transform.GetChild(0).gameObject);
				floorcreat.floorlist.Add(floorObject.transform.GetChild(0).gameObject);
				this.InstantiateEnmy(floorObject.transform.GetChild(0).gameObject, enmy, enmyhight);
			}
		} 
        else if(floorObject.transform.childCount > 1)
        {
            for(int j = 0; j < floorObject.transform.childCount; j++)
            {
				floorcreat.floorlist.Add(floorObject.transform.GetChild(j).gameObject);
				floorcreat.movelist.Add(floorObject.transform.GetChild(j).gameObject);
                // On a jump prefab, the first child gets `gb_null` and the rest get the enemy.
                if(j == 0)
                {
					this.InstantiateEnmy(floorObject.transform.GetChild(j).gameObject, playercontrol._instance.gb_null, enmyhight);
				} 
                else
                {
					this.InstantiateEnmy(floorObject.transform.GetChild(j).gameObject, enmy, enmyhight);
				}
            }
        } 
        else if(this.isFangJian && floorcreat.num_floor < floorcreat.num_creatfloor2chushi)
        {
			floorcreat.floorlist.Add(floorObject.transform.GetChild(0).GetChild(0).gameObject);
			floorcreat.movelist.Add(floorObject.transform.GetChild(0).GetChild(0).gameObject);
			this.InstantiateEnmy(floorObject.transform.GetChild(0).GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
		} 
        else
        {
			floorcreat.floorlist.Add(floorObject.transform.GetChild(0).gameObject);
			floorcreat.movelist.Add(floorObject.transform.GetChild(0).gameObject);
			this.InstantiateEnmy(floorObject.transform.GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
		}
	}

	/// <summary>
	/// Advances num_floor, except in XueLian mode. It then picks a height, may swap the enemy for a
	/// prop, and spawns the object matched to the target's rotation.
	/// </summary>
	public void InstantiateEnmy(UnityEngine.GameObject tagetobject, UnityEngine.GameObject enmy, float enmyhight)
	{
        if(!GameSetting.isXueLianMode)
        {
			floorcreat.num_floor++;
		}
        // The height is 0.05 unless the chosen level index is 1, in which case the caller's height
        // stands. A guzhen parent or a benghuai piece overrides either value.
        if(GameSetting.chooeslevel_num != 1)
        {
			enmyhight = 0.05f;
		}
        if(tagetobject.transform.parent.CompareTag("guzhen"))
        {
			enmyhight = tagetobject.transform.localPosition.y + 0.1f;
		}
        if(this.isbenghuai)
        {
			enmyhight = tagetobject.transform.position.y;
		}
		int propRoll = UnityEngine.Random.Range(0, 100);
        // Props roll only after the first-open flag is set, outside time mode, and when num_floor
        // mod 3 is 2, for example on floor 5. Rolls of 10, 20 and 30 each have a 1-in-100 chance.
        // Roll 20 is ignored while iswudi is set.
        if(PlayerPrefs.GetInt("fristopengame", 0) == 1 && floorcreat.num_floor % 3 == 2 && !(GameManger._instance.isTimeMode))
        {
            if(propRoll == 10)
            {
				enmy = playercontrol._instance.daoju[0];
			} 
            else if(propRoll == 20)
            {
                if(!(playercontrol._instance.iswudi))
                {
					enmy = playercontrol._instance.daoju[1];
				}
			} 
            else if(propRoll == 30)
            {
				enmy = playercontrol._instance.daoju[2];
			}
		}
		UnityEngine.Vector3 position = tagetobject.transform.position;
        // FangJian pieces keep the target's own world y, since they may be tilted.
        if(!(this.isFangJian))
        {
			position.y = enmyhight;
		}
		UnityEngine.Vector3 euler;
        // Under a parent yawed 180°, local angles are used with z negated. Otherwise the world x
        // and z tilt is kept and the yaw is zeroed.
        if(tagetobject.transform.parent.transform.eulerAngles.y == 180f)
        {
			euler = new UnityEngine.Vector3(tagetobject.transform.localEulerAngles.x, tagetobject.transform.localEulerAngles.y, -tagetobject.transform.localEulerAngles.z);
		}
        else
        {
			euler = new UnityEngine.Vector3(tagetobject.transform.eulerAngles.x, 0f, tagetobject.transform.eulerAngles.z);
		}
		UnityEngine.GameObject spawned = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(enmy, position, UnityEngine.Quaternion.Euler(euler));
		floorcreat.enmylist.Add(spawned);
		// Counts every spawn, props and `gb_null` included. Instantiatefloor copies this count
		// into num_creat at each level switch.
		floorcreat.current_num_creat++;
	}

	/// <summary>
	/// The boss-mode spawn skips the num_floor count, the prop roll and the height rules. HengNian
	/// and ChenNian spawns are parented to the target and snapped onto its origin.
	/// </summary>
	public void BossModeInstantiateEnmy(UnityEngine.GameObject tagetobject, UnityEngine.GameObject enmy, float enmyhight)
	{
		UnityEngine.Vector3 position = tagetobject.transform.position;
		position.y = enmyhight;
		UnityEngine.GameObject spawned = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(enmy, position, UnityEngine.Quaternion.Euler(tagetobject.transform.localEulerAngles));
        if(this.isHengNianBoss || this.isChenNianBoss)
        {
			spawned.transform.SetParent(tagetobject.transform);
			spawned.transform.localPosition = UnityEngine.Vector3.zero;
		}
		floorcreat.enmylist.Add(spawned);
		floorcreat.current_num_creat++;
	}

	/// <summary>
	/// Lays coins and clouds along a downward parabola y = k(z - mid)² + 18.3. The middle is mid =
	/// (2·parentZ + localZ + length)/2, so y is 0 at parentZ and peaks at 18.3 at mid. For example,
	/// with parentZ 0, localZ 0 and length 100: mid is 50, k = 18.3 / -2500 = -0.00732, and y is
	/// 18.3 at z 50.
	/// </summary>
	public void creathunhuo(float length)
	{
		floorcreat.flyCurveCoefficient = 18.3f / -((this.transform.parent.position.z - (2f * this.transform.parent.position.z + this.transform.localPosition.z + length) / 2f) * (this.transform.parent.position.z - (2f * this.transform.parent.position.z + this.transform.localPosition.z + length) / 2f));
		// Sampling starts 40 units ahead of the parent and steps 0.5 in z per iteration, for
		// ceil(length) iterations.
		float posZ = this.transform.parent.position.z + 40f;
		int coinCounter = 0;
		int cloudCount = 0;
		UnityEngine.Vector3 cloudRotation = new UnityEngine.Vector3(-90f, 0f, 0f);
		float coinX = 1f;
		float cloudX1 = 2f;
		float cloudOffsetY = -6f;
		float cloudX2 = 3f;
		float cloudScale = 0.05f;
		int coinSkip = 0;
        for(int i = 0; i < length; i++)
        {
			coinCounter++;
			posZ += 0.5f;
			float curveY = floorcreat.flyCurveCoefficient * ((posZ - (2f * this.transform.parent.position.z + this.transform.localPosition.z + length) / 2f) * (posZ - (2f * this.transform.parent.position.z + this.transform.localPosition.z + length) / 2f)) + 18.3f;
            // Within each 19-step cycle, steps 1–9 place a coin every third step and steps 10–18
            // place none. Step 19 resets the counter and flips the coin row to the other side of x
            // 0.
            if(coinCounter < 10)
            {
                if(coinSkip < 1)
                {
					UnityEngine.Object.Instantiate<UnityEngine.GameObject>(GameManger._instance.rewardCoin, new UnityEngine.Vector3(coinX, curveY, posZ), UnityEngine.Quaternion.identity);
					coinSkip++;
                } 
                else
                {
					coinSkip++;
					if(coinSkip > 2)
					{
						coinSkip = 0;
					}
				}
            } 
            else if(coinCounter > 18)
            {
				coinCounter = 0;
				coinX = -coinX;
            }
            // A cloud pair is placed at the mirrored x values. Only the first of the pair is
            // scaled to 0.03–0.05 and added to cloudlist. No further pair is placed until the coin
            // counter passes a limit drawn fresh each step from 15–19.
            if(cloudCount < 1)
            {
				cloudScale = UnityEngine.Random.Range(0.03f, 0.05f);
				int cloudIndex = UnityEngine.Random.Range(0, GameManger._instance.cloud.Length);
				UnityEngine.GameObject cloud = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(GameManger._instance.cloud[cloudIndex], new UnityEngine.Vector3(cloudX1, curveY + cloudOffsetY, posZ), UnityEngine.Quaternion.Euler(cloudRotation));
				UnityEngine.Object.Instantiate<UnityEngine.GameObject>(GameManger._instance.cloud[cloudIndex], new UnityEngine.Vector3(cloudX2, curveY + cloudOffsetY, posZ), UnityEngine.Quaternion.Euler(cloudRotation));
				cloud.transform.localScale = new UnityEngine.Vector3(cloudScale, cloudScale, cloudScale);
				GameManger._instance.cloudlist.Add(cloud);
				cloudCount++;
            } 
            else if(coinCounter > UnityEngine.Random.Range(15, 20))
            {
				cloudCount = 0;
				cloudX1 = -cloudX1;
				cloudX2 = -cloudX2;
				// On re-arming, the cloud side flips, and the vertical offset becomes +7 or -7
				// with equal odds. The rotation stays the same.
				int cloudChoice = UnityEngine.Random.Range(0, 4);
				if(cloudChoice == 0)
				{
					cloudRotation = new UnityEngine.Vector3(-90f, 0f, 0f);
					cloudOffsetY = 7f;
				}
                else if(cloudChoice == 1)
                {
					cloudRotation = new UnityEngine.Vector3(-90f, 0f, 0f);
					cloudOffsetY = -7f;
				}
                else if(cloudChoice == 2)
                {
					cloudRotation = new UnityEngine.Vector3(-90f, 0f, 0f);
					cloudOffsetY = 7f;
				}
                else if(cloudChoice == 3)
                {
					cloudRotation = new UnityEngine.Vector3(-90f, 0f, 0f);
					cloudOffsetY = -7f;
				}
			}
		}
	}

	/// <summary>
	/// ChenNian uses a timed spawn at a fixed point, parenting each object to its floor.
	/// </summary>
	public bool isChenNianBoss;

	/// <summary>
	/// HengNian decorates the HenNianEnemy list at start and parents each object to its target.
	/// </summary>
	public bool isHengNianBoss;

	/// <summary>
	/// ZhiNian stacks pieces upward, 13.74 units apart.
	/// </summary>
	public bool isZhiNianBoss;

	/// <summary>
	/// TanNian chains pieces in -z with random x and y steps.
	/// </summary>
	public bool isTanNianBoss;

	/// <summary>
	/// WangNian chains pieces in -z with x held to three lanes.
	/// </summary>
	public bool isWangNianBoss;

	public bool isLockRotate;

	public bool isGuMu;

	public bool isFangJian;

	public bool isbenghuai;

	public bool isxuefeng;

	public bool isShanDao;

	public bool isShenDao;

	/// <summary>
	/// Chooses between TraditionModeUpdate and BossModeUpdate, and gates BossModecreatfloor.
	/// </summary>
	public bool isBossScence;

	/// <summary>
	/// Seconds since the last ChenNian spawn.
	/// </summary>
	private float mTime;

	private float mAddSpeed;

	/// <summary>
	/// Current random interval between ChenNian spawns. The first spawn waits 0.6 s.
	/// </summary>
	private float mTagetTime = 0.6f;

	/// <summary>
	/// The z step between chain links. A jump link uses twice this step.
	/// </summary>
	public float TanLanBossLenh = 4.5f;

	/// <summary>
	/// The x step for chain links. For WangNian, it is also the x limit that steers the chain back
	/// toward the centre.
	/// </summary>
	public float TanLanBossX = 0.2f;

	public float TanLanBossY = 0.1f;

	public UnityEngine.GameObject floor_boss;

	public UnityEngine.GameObject Boss;

	/// <summary>
	/// The object placed on non-jump floors. Start may swap it for enemyNianShou.
	/// </summary>
	public UnityEngine.GameObject enmy;

	/// <summary>
	/// Shared by every instance. It caps spawning at 9, 15 or 30 depending on the mode, and its
	/// last entry's tag steers the next layout.
	/// </summary>
	public static System.Collections.Generic.List<UnityEngine.GameObject> floorlist = new System.Collections.Generic.List<UnityEngine.GameObject>();

	public static System.Collections.Generic.List<UnityEngine.GameObject> enmylist = new System.Collections.Generic.List<UnityEngine.GameObject>();

	public static System.Collections.Generic.List<UnityEngine.GameObject> movelist = new System.Collections.Generic.List<UnityEngine.GameObject>();

	/// <summary>
	/// Set once this piece has spawned its successor. It also gates the ZhiNian removal check.
	/// </summary>
	public bool iscreat;

	public UnityEngine.GameObject[] floorprefab_1;

	public UnityEngine.GameObject[] floorprefab_2;

	public UnityEngine.GameObject[] floorprefab_3;

	/// <summary>
	/// A running floor count across all instances. It drives the tutorial phases, the prop cadence
	/// and the level-switch threshold.
	/// </summary>
	public static int num_floor = 0;

	public static int num_creatboss = 999999999;

	/// <summary>
	/// The num_floor value at which the next level switch happens. It grows by num_creatfloor2add
	/// at each switch.
	/// </summary>
	public static int num_creatfloor2chushi = 150;

	public static int num_creatfloor2add = 150;

	public int num;

	public bool propenable;

	/// <summary>
	/// Consecutive-move counter read and reset by creatfloor.
	/// </summary>
	public static int foward = 0;

	public static int help_attack_num = 10;

	public static int help_jump_num = 10;

	/// <summary>
	/// The k in creathunhuo's parabola, stored statically after each arc.
	/// </summary>
	public static float flyCurveCoefficient;

	public static int num_creat = 0;

	public static int current_num_creat = 0;

	/// <summary>
	/// The prefab used by every boss chain. ChenNian also uses it for enemy-carrying pieces.
	/// </summary>
	public UnityEngine.GameObject afloor;

	/// <summary>
	/// The ChenNian prefab that carries `gb_null`.
	/// </summary>
	public UnityEngine.GameObject bfloor;

	public UnityEngine.GameObject cfloor;

	private static bool TanLanCurve;

	/// <summary>
	/// Targets decorated by HengNian in place of the transform's children.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.GameObject> HenNianEnemy;
}
