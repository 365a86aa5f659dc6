/*
 * Builds a horizontal row of role slots and lets the player step through them by sliding the whole
 * row. Each slot is an empty holder spaced m_distance apart that carries a barrel-less fixed
 * cannon and a role model with a lock state. m_selectId is the shared cursor: Awake, the Match
 * methods and UpdateMove change it, move the row so the selected holder lines up with the row's
 * start, and mark the matching role selected and the rest unselected. Role IDs are list index plus
 * one, or plus two when PullNextDay is false and the first role is skipped. Clear and
 * DestoryAllRole tear the row down, and Clear keeps the selected holder's cannon for
 * GetFirstCannon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LocalModels.Bean;

public class SelectRoleBehaviourScript : MonoBehaviour
{
    /// <summary>
    /// Holds a role ID, not a list index; it starts at 1, or at 2 when the first role is skipped.
    /// </summary>
    public int m_selectId;                                               // 所有解锁角色下标记录,当前选择的枪下标
    /// <summary>
    /// GetRoleCount() minus one when the first role is skipped.
    /// </summary>
    public int m_roleCount;                                              // 列表中拥有的角色数，从1开始 
    /// <summary>
    /// Set only by Clear, so GetFirstCannon returns null until Clear has run.
    /// </summary>
    CannonFixed firstCannonFixed;

    /// <summary>
    /// True while the row's move tween runs; CompleteHandler resets it, and UpdateMove ignores
    /// input until then.
    /// </summary>
    private bool isDraging = false;
    private float m_speed = 100;                                         // 角色移动速度
    /// <summary>
    /// Index k holds the holder for role ID k+1, or k+2 when the first role is skipped; CreateRole
    /// and MatchSelectedPosition rely on this mapping.
    /// </summary>
    private List<GameObject> cannonList = new List<GameObject>();        // 枪支父物体列表
    private List<GameObject> roleList = new List<GameObject>();          // 角色列表
    private float m_distance = 2.0f;                                     // 枪支之间间距

	/// <summary>
	/// The first time (flag 0) the row jumps to the first role that can be unlocked and stores the
	/// flag, so later loads restore the last played role instead; if none can be unlocked it falls
	/// back to that restore.
	/// </summary>
	void Awake() {
        CreateRoles();

        if (GetGameDataModule().FirstMatchNextUnlocked == 0)
        {
            if (!MatchNextUnlockedPosition())
            {
                MatchPosition();
            }
        }
        else
        {
            MatchPosition();
        }        
    }

    public GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
    }

    // 创建限定角色
    public void CreateRoles()
    {
        
        int offset = 0;
        // When PullNextDay is false, role 1 is skipped: the loop starts at index 1, the count
        // drops by one and the selection starts at ID 2.
        if (!GetGameDataModule().PullNextDay)         //小号
        {
            offset = 1;
            m_roleCount = GetGameDataModule().GetRoleCount() - 1;
        }
        else                                          //大号
        {
            offset = 0;
            m_roleCount = GetGameDataModule().GetRoleCount();
        }

        m_selectId = offset + 1;                      //选了之后从1开始
        for (int i = offset; i < GetGameDataModule().GetRoleCount(); i++)
        {
            //创建枪支父物体
            GameObject cannon = new GameObject("Cannon" + (i + 1));
            cannon.transform.parent = gameObject.transform;
            cannon.transform.localScale = Vector3.one; 
            if (offset != 0)
            {
                // Subtracting one keeps the first built holder at local x 0 when index 0 is
                // skipped; e.g. with m_distance 2, index 3 goes to x 4.
                cannon.transform.localPosition = new Vector3(m_distance * (i - 1), 0, 0);
            }
            else
            {
                cannon.transform.localPosition = new Vector3(m_distance * i, 0, 0);
            }            
            cannonList.Add(cannon);


            //创建枪支
            GameObject cannonFixedObj = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Cannon/CannonFixed"))as GameObject ;
            cannonFixedObj.transform.parent = cannon.transform;
            cannonFixedObj.transform.localScale = Vector3.one; 
            cannonFixedObj.transform.localPosition = Vector3.zero;

            CannonFixed cannonBase = cannonFixedObj.GetComponent<CannonFixed>();
            cannonBase.m_barrel.SetActive(false);                        //不显示枪管
            cannonBase.m_angle = 0;                                       //枪支角度

            // Index 0 (role ID 1) uses the fixed mainrole1 model through CreateMorrowRole; every
            // other index is built from the gift table.
            if (i == 0)
            {
                CreateMorrowRole();                                       //创建初始角色，解决背包初始状态的布局问题
            }
            else
            {
                CreateRole(i + 1);
            }
        }

        // All roles exist before this pass, so the initial m_selectId highlight covers the whole
        // list.
        foreach (GameObject role in roleList)
        {
            RoleStateBehaviourScript roleStateBehaviourScript =role.GetComponent<RoleStateBehaviourScript>() ;
            if (roleStateBehaviourScript.m_roleId == m_selectId)
            {
                roleStateBehaviourScript.SelectedRole();
            }
            else
            {
                roleStateBehaviourScript.UnSelectedHandler();
            }

        }
    }

    // 可以解锁的角色,id
    public int GetNextDayUnlockRoleID
    {
        get
        {
            // Always ID 1, the role that CreateMorrowRole builds.
            return 1;
        }
    }

    public void CreateNextDayUnlockRole()
    {
        // Rebuilds the row from scratch so it reflects the current PullNextDay mode, moves back to
        // the selected holder, then plays the unlock effect on role 1's holder.
        DestoryAllRole();
        CreateRoles();
        MatchSelectedPosition();
        CreateUnlockEffect(GetRoleScriptByID(GetNextDayUnlockRoleID));
    }

    // 获取角色按钮信息绑定对象
    public RoleStateBehaviourScript GetRoleScriptByID(int id)
    {
        // Returns null when no role has the ID.
        RoleStateBehaviourScript roleStateBehaviourScript=null ;
        foreach (GameObject role in roleList)
        {
            RoleStateBehaviourScript temp = role.GetComponent<RoleStateBehaviourScript>();
            if (temp.m_roleId == id)
            {
                roleStateBehaviourScript = temp;
                break;
            }
        }
        return roleStateBehaviourScript;
    }

    private void CreateUnlockEffect(RoleStateBehaviourScript roleStateBehaviourScript)
    {
       GameObject obj =GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_jiesuojiesuo")) as GameObject;
       // The effect is attached to the role's holder, half a unit above it, so it is destroyed
       // along with the holder.
       obj.transform.parent = roleStateBehaviourScript.gameObject.transform.parent ;
       obj.transform.localScale = Vector3.one;
       obj.transform.localPosition = new Vector3(0, 0.5f, 0);
    }

    // 记忆最后一个选择的任务下标
    private void MatchPosition()
    {
        int roleId = GetGameDataModule().LastPlayRoleId;
        // ID 0 means no role was recorded; m_selectId keeps its value from CreateRoles and the row
        // is not moved.
        if (roleId != 0)
        {
            m_selectId = roleId;      
            MatchSelectedPosition();
        }
    }

    // 自动选择第一个可解锁的角色
    public bool MatchNextUnlockedPosition()
    {
        int roleId = GetGameDataModule().FirstCanUnlockId();
        // 0 means no role can be unlocked; the flag stays 0, so a later Awake tries again.
        if (roleId == 0)
        {
            return false;
        }
        m_selectId = roleId;
        MatchSelectedPosition();
        GetGameDataModule().FirstMatchNextUnlocked = 1;
        return true;
    }

    private void MatchSelectedPosition()
    {
        int move = 0;
        if (GetGameDataModule().PullNextDay)
        {
            // Converts the ID to a list index and shifts the row left by that many slots; e.g.
            // PullNextDay true, ID 3 and m_distance 2 give move 2 and row x -4, which cancels the
            // selected holder's local x of 4.
            move = m_selectId - 1;
        }
        else
        {
            move = m_selectId - 2;
        }
        transform.position = new Vector3(-m_distance * move, transform.position.y, transform.position.z);

        foreach (GameObject role in roleList)
        {
            RoleStateBehaviourScript roleStateBehaviourScript = role.GetComponent<RoleStateBehaviourScript>();
            if (roleStateBehaviourScript.m_roleId == m_selectId)
            {
                roleStateBehaviourScript.SelectedRole();
            }
            else
            {
                roleStateBehaviourScript.UnSelectedHandler();
            }
        }
    }

    /// <summary>
    /// 解决脚本问题
    /// </summary>
    public void CreateMorrowRole()
    {
        // Role ID 1 always gets the MORROW_UNLOCKED state, whatever the saved unlock data says,
        // and is placed in cannonList[0].
        GameObject role = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Role/mainrole1"))as GameObject ;
        role.transform.parent = cannonList[0].transform;
        role.transform.localPosition = new Vector3(0, 0, 0);

        TrailRenderer trailRenderer = role.GetComponentInChildren<TrailRenderer>();
        // The trail is switched off while the role stands in the row; CreateRole does the same.
        trailRenderer.enabled = false;

        RoleStateBehaviourScript roleStateBehaviourScript = role.AddComponent<RoleStateBehaviourScript>();
        roleStateBehaviourScript.setDataId(1);
        roleStateBehaviourScript.SwitchState(RoleLockType.MORROW_UNLOCKED);

        roleList.Add(role);
    }

    // 创建角色
    public void CreateRole(int id)
    {
        Gift_Sheet1 giftSheet1 = GetGameDataModule().GetGiftDataById(id);

        GameObject role = null;

        RoleLockType roleLockType;
        // Precedence: already unlocked wins, then enough stars; e.g. NeedStar 10 with StarCount 12
        // gives CAN_UNLOCK, and with StarCount 9 gives CANNOT_UNLOCK.
        if (GetGameDataModule().GetRoleUnlockIdList.Contains(giftSheet1.ID))
        {
            roleLockType = RoleLockType.UNLOCKED;
        }
        else if (giftSheet1.NeedStar <= GetGameDataModule().StarCount)
        {
            roleLockType = RoleLockType.CAN_UNLOCK;
        }
        else 
        {
            roleLockType = RoleLockType.CANNOT_UNLOCK;
        }

        role = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Role/" + giftSheet1.RoleModelName))as GameObject ;
        if (GetGameDataModule().PullNextDay)
        {
            // Same ID-to-index mapping as the holder list: subtract one, or two when role 1 was
            // skipped.
            role.transform.parent = cannonList[giftSheet1.ID - 1].transform;
        }
        else
        {
            role.transform.parent = cannonList[giftSheet1.ID - 2].transform;
        }

        role.transform.localPosition = new Vector3(0, 0, 0);

        TrailRenderer trailRenderer = role.GetComponentInChildren<TrailRenderer>();
        trailRenderer.enabled = false;

        RoleStateBehaviourScript roleStateBehaviourScript = role.AddComponent<RoleStateBehaviourScript>();
        roleStateBehaviourScript.setDataId(giftSheet1.ID);
        roleStateBehaviourScript.SwitchState(roleLockType);

        roleList.Add(role);
    }


    public void UpdatePosition(float _moveX)
    {
        float x = transform.position.x + _moveX;
        Vector3 p = new Vector3(x, transform.position.y, transform.position.z);
        // Clamps a dragged row between 0, where the first holder sits at the start, and minus
        // (GetRoleCount()-1) slot widths.
        if (x > 0)
        {
            p = new Vector3(0, transform.position.y, transform.position.z);
        }
        // Tested and clamped at the same bound: -8 with 5 roles.
        if (x < -(GetGameDataModule().GetRoleCount() - 1) * m_distance)
        {
            p = new Vector3(-(GetGameDataModule().GetRoleCount() - 1) * m_distance, transform.position.y, transform.position.z);
        }
        gameObject.transform.position = p;
    }

    // 当前滑动界面
    public void UpdateMove(float _moveX)
    {
        // Zero input or a running tween is ignored, so each swipe moves at most one slot.
        if (_moveX == 0 || isDraging) return;
        float x = 0.0f;

        if (_moveX > 0)//右
        {
            // A rightward swipe goes to the previous ID and stops at the first one present, 2 or 1
            // depending on PullNextDay.
            if (m_selectId == 2 && !GetGameDataModule().PullNextDay)
            {
                return;
            }
            else if (m_selectId == 1 && GetGameDataModule().PullNextDay)
            {
                return;
            } 

            // The target is taken from the current row x, which only lines up with slots because
            // isDraging keeps tweens from overlapping.
            x = transform.position.x + m_distance;              // 2  (-2)
            m_selectId--;
        } 
        if (_moveX < 0)//左
        {
            // A leftward swipe stops at the last ID, which equals GetRoleCount() in both modes.
            if (m_selectId == GetGameDataModule().GetRoleCount())
            {
                return;
            }
            x = transform.position.x - m_distance;                // -2 (-6)
            m_selectId++;
        }
        Vector3 p = new Vector3(x, transform.position.y, transform.position.z);

        isDraging = true;
        // When the 0.3-second linear move ends, iTween calls CompleteHandler on this GameObject by
        // name, which clears isDraging.
        iTween.MoveTo(gameObject, iTween.Hash("position", p, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype"
           , iTween.LoopType.none, "oncomplete", "CompleteHandler"));


        foreach(GameObject role in roleList)
        {
            RoleStateBehaviourScript roleStateBehaviourScript = role.GetComponent<RoleStateBehaviourScript>();
            if (roleStateBehaviourScript.m_roleId == m_selectId)
            {
                roleStateBehaviourScript.SelectedRole();
                // The slide sound plays only for the newly selected role.
                AudioPlayer.Builder().PlayAudio("Pack/Music/huadongxuanren", 1);
            }
            else
            {
                roleStateBehaviourScript.UnSelectedHandler();
            }
        }
    }

    public void CompleteHandler()
    {
        isDraging = false;
    }

    // 清除所有选择等操作
    public void Clear()
    {
        //所有关卡摧毁重建角色
        foreach (var role in roleList)
        {
            Destroy(role);
        }
        roleList.Clear();

        foreach (var cannon in cannonList)
        {
            // Holder names are "Cannon" plus the role ID, so only the selected holder survives,
            // and its CannonFixed is kept for GetFirstCannon.
            if (cannon.name != "Cannon" + m_selectId)
            {
                Destroy(cannon);
            }
            else
            {
                firstCannonFixed = cannon.GetComponentInChildren<CannonFixed>();
            }
        }
    }

    // 摧毁所有角色
    public void DestoryAllRole()
    {
        foreach (var role in roleList)
        {
            Destroy(role);
        }
        roleList.Clear();
        foreach (var cannon in cannonList)
        {
            // Both lists are emptied so CreateRoles can rebuild them with fresh indices.
            Destroy(cannon);
        }
        cannonList.Clear();
    }

    public CannonBase GetFirstCannon()
    {
        return firstCannonFixed;
    }

    // 更新一个新解锁的角色状态
    public void UpdateUnLock(int id)
    {

        RoleStateBehaviourScript temp = null;
        foreach (GameObject role in roleList)
        {
            // Each role is checked against two separate conditions: the matching ID switches to
            // UNLOCKED and plays its effects, and any role listed in RoleLockIds refreshes its
            // data, which can include the role just unlocked.
            if (role.GetComponent<RoleStateBehaviourScript>().m_roleId == id)
            {
                temp = role.GetComponent<RoleStateBehaviourScript>();
                temp.SwitchState(RoleLockType.UNLOCKED);                             //解锁之后背包状态
                temp.IceBombEffect();                                                //解锁之后冰爆特效,还有震动、音效
      
               GameObject  obj = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_jiesuojiesuo"))as GameObject;
               obj.transform.parent = temp.gameObject.transform.parent ;
               obj.transform.localScale = Vector3.one;
               obj.transform.localPosition = new Vector3(0, 0.5f, 0);
            }
            if (GetGameDataModule().RoleLockIds.Contains(role.GetComponent<RoleStateBehaviourScript>().m_roleId))
            {
                role.GetComponent<RoleStateBehaviourScript>().UpdateData();         //解锁等级发生变化背包状态更新
            }
        }
    }

    // 是否能够开始
    public bool CanPlay()
    {
        foreach (GameObject role in roleList)
        {
            RoleStateBehaviourScript roleStateBehaviourScript = role.GetComponent<RoleStateBehaviourScript>();
            if (roleStateBehaviourScript.m_roleId == m_selectId)
            {
                // Only the selected role decides: the two locked states block play and any other
                // state allows it; if no role has the selected ID, play is refused.
                if (roleStateBehaviourScript.m_roleLockType == RoleLockType.CAN_UNLOCK
                  || roleStateBehaviourScript.m_roleLockType == RoleLockType.CANNOT_UNLOCK)
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    public void OpenGiftRefreshRoleState()
    {
        foreach (GameObject role in roleList)
        {
            RoleStateBehaviourScript roleStateBehaviourScript = role.GetComponent<RoleStateBehaviourScript>();
            // Refreshes every role, not only those in RoleLockIds as UpdateUnLock does.
            roleStateBehaviourScript.UpdateData();        //解锁等级发生变化背包状态更新
        }
    }
}
