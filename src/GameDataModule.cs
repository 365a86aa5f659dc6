using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// Holds one run's distance, boxes and coins in memory, and keeps stars, unlocked roles, gift
/// timers, flags and the best score in PlayerPrefs so they outlive the session.
/// </summary>
public class GameDataModule : EventObserver, DataModule {

	public GameDataModule() {

	}

	private float _distance = 0;//已行驶的距离 
	private int m_boxCount = 0;//已获得的宝箱数 
	private int m_goldCount = 0;//已获得的金币数 

	/// <summary>
	/// Counts game overs in a row whose distance stayed below the config's limite_score; any run at
	/// or above it resets the count to 0.
	/// </summary>
	private int _continueLowScoreNum = 0;//连续游戏结束界面 得分次数 

	private float m_allcount = 0;//游戏得分 

	/// <summary>
	/// The rating view only becomes eligible after this many boards, and only while IsRated is
	/// still false.
	/// </summary>
	private int m_openViewModuleNeedMinBoardCount = 5;

	/// <summary>
	/// 游戏界面出现简单浪潮次数
	/// </summary>
	/// <value>The continue low score number.</value>
	public float ContinueLowScoreNum { get { return _continueLowScoreNum; } }

	/// <summary>
	/// 获得行驶距离
	/// </summary>
	/// <value>The distance.</value>
	public float Distance { get { return _distance; } 
		// Each setter recomputes the score and fires GAME_REFRESH_ALL_COUNT, so the UI refreshes
		// on every change.
		set{
			_distance = value;
			updateAllCount ();
		} 
	}

	/// <summary>
	/// 金币数
	/// </summary>
	/// <value>The gold count.</value>
	public int GoldCount{ get { return m_goldCount; }
		set{
			m_goldCount = value;
			updateAllCount ();
		}
	}

	/// <summary>
	/// 星星数
	/// </summary>
	/// <value>The star count.</value>
	public int StarCount{
		get{
			return PlayerPrefs.GetInt ("StarCount", 0);
		}
	}

	/// <summary>
	/// Sets the star count.
	/// </summary>
	/// <param name="count">Count.</param>
	private void SetStarCount(int count){
		PlayerPrefs.SetInt ("StarCount", count);
	}



	public int FirstMatchNextUnlocked{ 
		get{ 
			return PlayerPrefs.GetInt ("FirstMatchNextUnlocked", 0);
		}
		set{
			PlayerPrefs.SetInt ("FirstMatchNextUnlocked", value);
		}
	}

	public void SaveUnlockId(int id){
		// Ids are appended to one underscore-joined string, e.g. "2" then "2_5" after unlocking 5;
		// nothing stops the same id being added twice.
		string ids = GetRoleUnlockId + "_" + id;
		PlayerPrefs.SetString("RoleUnlockIds",ids);
	}

	public string GetRoleUnlockId{
		get{
			// Role 2 counts as unlocked from the start; with no saved key the list is just [2].
			return PlayerPrefs.GetString("RoleUnlockIds","2");
		}
	}
		
	public List<int> GetRoleUnlockIdList{
		get{
			List<int> ids = new List<int>();
			var arrayString = PlayerPrefs.GetString("RoleUnlockIds","2");
			var pts = arrayString.Split('_');
			for (int i = 0; i < pts.Length; i++) {
				// int.Parse throws if the stored string holds an empty or non-numeric segment, so
				// only SaveUnlockId should write this key.
				ids.Add (int.Parse (pts [i]));
			}
			return ids;
		}
	}

	/// <summary>
	/// For test role.
	/// </summary>
	public void TestChangeRoleId(){
		
		// Unlocks the id after the last one saved, which is not always the highest id if ids were
		// saved out of order.
		int id =  GetRoleUnlockIdList[GetRoleUnlockIdList.Count-1] + 1;
		
		SaveUnlockId (id);
	}
		
	/// <summary>
	/// 鏈柊璧嬪??
	/// </summary>
	/// <value>The role lock ids.</value>
	public List<int> RoleLockIds{
		get{
			List<int> ids = GetRoleUnlockIdList;
			List<int> lockids = new List<int>();
			// Starts at 2 and goes up to the role count inclusive, so ids 2..count that are not
			// yet unlocked are locked; id 1 is never listed.
			for (int i = 2; i <= GetRoleCount (); i++) {
				if (!ids.Contains (i)) {
					lockids.Add (i);
				}
			}
			return lockids;
		}
	}

	/// <summary>
	/// record LastPlayRoleId
	/// </summary>
	public int LastPlayRoleId{
		get{
			return PlayerPrefs.GetInt ("LastPlayRoleId", 0);
		}
		set{
			PlayerPrefs.SetInt ("LastPlayRoleId", value);
		}
	}

	/// <summary>
	/// 瑙ｉ攣?
	/// </summary>
	public void ResolveRole(int roleId){
		var instance = Singleton<LocalModelManager>.GetSingleton().GetGift_Sheet1ModelInstance();
		// Unlocks only if the id is within the sheet's row count and the player has enough stars;
		// otherwise nothing is saved and no stars are spent.
		if (roleId <= instance.GetAllElements ().Count && instance.GetElementById (roleId).NeedStar <= StarCount) {
			SaveUnlockId (roleId);
			int lestStar = StarCount - instance.GetElementById (roleId).NeedStar;
			// The star total is not written here; REFRESH_STAR_COUNT reaches HandleEvent, which
			// stores the remainder, e.g. 12 stars minus a cost of 5 leaves 7.
			Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventID.REFRESH_STAR_COUNT, lestStar));  
		}
	}

	/// <returns>The role count.</returns>
	public int GetRoleCount(){
		return Singleton<LocalModelManager>.GetSingleton ().GetGift_Sheet1ModelInstance ().GetAllElements ().Count;
	}

	/// <returns>The gift data by identifier.</returns>
	/// <param name="id">Identifier.</param>
	public Gift_Sheet1 GetGiftDataById(int id){
		return Singleton<LocalModelManager> .GetSingleton ().GetGift_Sheet1ModelInstance ().GetElementById(id);
	}

	/// <summary>
	/// 宝箱
	/// </summary>
	/// <value>The box count.</value>
	public int BoxCount{ get { return m_boxCount; }
		set{
			m_boxCount = value;
			updateAllCount ();
		}
	}
	/// <value>The board count.</value>
	public int BoardCount{
		get{ 
			return PlayerPrefs.GetInt ("BoardCount", 0);
		}
		set{
			PlayerPrefs.SetInt ("BoardCount", value); 
		}
	}

	/// <summary>
	/// 计算玩家得分
	/// </summary>
	/// <value>The all count.</value>
	public float AllCount{ get { return m_allcount; } }


	/// <summary>
	/// update all count
	/// </summary>
	public void updateAllCount(){
		// The score comes from distance alone, e.g. 300 distance gives 100; boxes and coins only
		// cause a refresh.
		m_allcount = Distance/3;
		Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventID.GAME_REFRESH_ALL_COUNT, null));  
	}

	/// <summary>
	/// when game over +1 to time,even time  chose a advertisement
	/// </summary>
	public void UpdateGameOverTimes(){
		int gameOverTimes = PlayerPrefs.GetInt ("GameOverTimes", 0);
		// Over the cycle of counts 1..4: counts 2 and 3 request an ad and count 4 shows it, so one
		// ad is shown every fourth game over; count 1 does nothing.
		if ((gameOverTimes + 1) % 4 == 2) {
         	AdmobSDKScript.m_builder.RequestAdMob ();
		}
		if ((gameOverTimes + 1) % 4 == 3) {
			AdmobSDKScript.m_builder.RequestAdMob ();
		}
		if ((gameOverTimes + 1) % 4 == 0 ) {
			AdmobSDKScript.m_builder.ShowAdMob ();
		}

		// The counter only ever grows; the cycle depends only on it modulo 4.
		PlayerPrefs.SetInt ("GameOverTimes", gameOverTimes + 1 );
	}

	public string GetName(){
		return DataNames.GAME;
	}

	public int HistoryScore(){
		return PlayerPrefs.GetInt ("HistoryScore", 0);
	}

	/// <summary>
	/// 保留玩家历史最高得分
	/// </summary>
	/// <returns><c>true</c>, if history score was set, <c>false</c> otherwise.</returns>
	public bool SaveHistoryScore(){
		bool isOpenScoreAnim = false;
		var historyScore = PlayerPrefs.GetInt ("HistoryScore", 0);
		// Compares against the score cut to an int, so a new best must beat the old one by at
		// least one whole point.
		if(historyScore<(int)AllCount){
			PlayerPrefs.SetInt ("HistoryScore",(int) AllCount); 
			isOpenScoreAnim = true;
		}
		// This test uses raw distance, not AllCount, against the config threshold.
		if (Distance < getConfigData().limite_score) {
			_continueLowScoreNum++;
		} else {
			_continueLowScoreNum =0;
		}
		return isOpenScoreAnim;
	}

	public bool isReadSimpleWave(){
		// Reading a true result also resets the counter, so every true answer needs a new run of
		// low scores.
		if (_continueLowScoreNum >= getConfigData ().continue_time) {
			_continueLowScoreNum = 0;
			return true;
		}
		return false;
	}

	public void SubscribeEvents(EventSystem eventSystem)
	{   
		eventSystem.SubscribeEvent(EventID.GAME_BEGIN,this);
		eventSystem.SubscribeEvent(EventID.TRIGGER_BOX,this);
		eventSystem.SubscribeEvent(EventID.TRIGGER_COIN,this);
		eventSystem.SubscribeEvent(EventID.REFRESH_STAR_COUNT,this);
	}

	public void HandleEvent(EventObject eventObject)
	{  
		switch (eventObject.m_eventId)
		{          

		case EventID.GAME_BEGIN:
			// Writes the field directly so that the BoxCount and GoldCount setters below do the
			// score refresh.
			_distance = 0;
			BoxCount = 0;
			GoldCount = 0;
			break;
		case EventID.TRIGGER_BOX:
			// The payload must be a boxed int, or the cast throws.
			int boxCount = (int)eventObject.m_eventObject;
			BoxCount = boxCount;
			break;
		case EventID.TRIGGER_COIN:
			int goldCount = (int)eventObject.m_eventObject;
			GoldCount = goldCount;
			break;
		case EventID.REFRESH_STAR_COUNT:{
				int starCount = (int)eventObject.m_eventObject;
				SetStarCount(starCount);
				break;
			}
		default:

			break;
		}
	}

	/// <summary>
	/// 鑾峰彇鍙樺舰蹇冨瀷
	/// </summary>
	/// <returns>The rush data by identifier.</returns>
	/// <param name="id">Identifier.</param>
	public Cannon_rush GetRushDataById(int id){
		var rushCount = Singleton<LocalModelManager> .GetSingleton ().GetCannon_rushModelInstance ().GetAllElements().Count;
		// Ids past the end of the table fall back to the last row, so waves after the table runs
		// out reuse the final setting.
		if (id <= rushCount) {
			return Singleton<LocalModelManager> .GetSingleton ().GetCannon_rushModelInstance ().GetElementById (id);
		}
		// This assumes ids run from 1 with no gaps, so the last row's id equals the count.
		return Singleton<LocalModelManager> .GetSingleton ().GetCannon_rushModelInstance ().GetElementById (rushCount);
	}


	/// <summary>
	/// 鑾峰彇娉㈡璁剧疆鏁版嵁
	/// </summary>
	/// <returns>The wave by identifier.</returns>
	/// <param name="id">Identifier.</param>
	public Cannon_wave getWaveById(int id){
		var count = Singleton<LocalModelManager> .GetSingleton ().GetCannon_waveModelInstance ().GetAllElements ().Count;
		Cannon_wave waveData;
		if (id <= count) {
			waveData = Singleton<LocalModelManager> .GetSingleton ().GetCannon_waveModelInstance ().GetElementById (id);
		} else {
			waveData = Singleton<LocalModelManager> .GetSingleton ().GetCannon_waveModelInstance ().GetElementById (count);
		}
		return waveData;
	}

	/// <summary>
	/// 鑾峰彇娉㈡2璁剧疆鏁版嵁
	/// </summary>
	/// <returns>The wave2 by identifier.</returns>
	/// <param name="id">Identifier.</param>
	public Cannon_wave2 getWave2ById(int id){
		var waveData = Singleton<LocalModelManager> .GetSingleton ().GetCannon_wave2ModelInstance ().GetElementById (id);
		return waveData;
	}

	public List<string> getGroupIdList(Cannon_wave wave){
		List<string> waveGroupIdList = null;
		// Random.Range with int arguments excludes the upper bound, so this picks one of groups 1
		// to 4 evenly.
		switch (UnityEngine.Random.Range (1, 5)) {
		case 1:
			waveGroupIdList = wave.obstacleRandomGroup1.Split (';').ToList ();
			break;
		case 2:
			waveGroupIdList = wave.obstacleRandomGroup2.Split (';').ToList ();
			break;
		case 3:
			waveGroupIdList = wave.obstacleRandomGroup3.Split (';').ToList ();
			break;
		case 4:
			waveGroupIdList = wave.obstacleRandomGroup4.Split (';').ToList ();
			break;
		}
		return waveGroupIdList;
	}

	public List<string> getGroupIdList(Cannon_wave2 wave){
		List<string> waveGroupIdList = null;
		switch (UnityEngine.Random.Range (1, 5)) {
		case 1:
			waveGroupIdList = wave.obstacleRandomGroup1.Split (';').ToList ();
			break;
		case 2:
			waveGroupIdList = wave.obstacleRandomGroup2.Split (';').ToList ();
			break;
		case 3:
			waveGroupIdList = wave.obstacleRandomGroup3.Split (';').ToList ();
			break;
		case 4:
			waveGroupIdList = wave.obstacleRandomGroup4.Split (';').ToList ();
			break;
		}
		return waveGroupIdList;
	}

	public Cannon_config getConfigData(){
		// All game config comes from the row with id 1.
		return Singleton<LocalModelManager> .GetSingleton ().GetCannon_configModelInstance ().GetElementById(1);
	}

	/// <summary>
	/// 计时奖励的-- 当前礼包ID
	/// </summary>
	/// <value>The current package I.</value>
	public int CurrentPackageID{
		get{ 
			// The timed gift sequence starts at package 1 when nothing has been saved yet.
			return PlayerPrefs.GetInt ("CurrentPackageID", 1);
		}
		set{
			PlayerPrefs.SetInt ("CurrentPackageID", value);
		}
	}

	/// <summary>
	/// 获取玩家上次登陆时间
	/// </summary>
	/// <returns>The last login time.</returns>
	public System.DateTime GetLastLoginTime(){
		string timeString = PlayerPrefs.GetString ("LastLoginTime");
		// On first read the current time is stored, so the first package's timer starts from that
		// moment.
		if (timeString == string.Empty) {
			SetLastLoginTime ();
		}
		timeString = PlayerPrefs.GetString ("LastLoginTime");
		return DateTimeTool.StringToDateTime (timeString);
	}
	/// <summary>
	/// 设置玩家上次登陆时间
	/// </summary>
	public void SetLastLoginTime(){
		PlayerPrefs.SetString ("LastLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime));
	}

	/// <summary>
	/// 是否是在领取时间礼包
	/// </summary>
	/// <value><c>true</c> if this instance is open time package; otherwise, <c>false</c>.</value>
	public bool IsOpenTimePackage{
		get{ 
			return PlayerPrefs.GetInt ("IsOpenTimePackage", 0) == 0 ? false : true;
		}
		set{
			PlayerPrefs.SetInt ("IsOpenTimePackage", value == false ? 0 : 1);
		}
	}





	/// <summary>
	/// 获得礼包的间隔时间
	/// </summary>
	/// <returns>The package time interval(M).</returns>
	public int PackageTimeInterval{
		get{ 
			var mode = Singleton<LocalModelManager>.GetSingleton().GetTimegift_TimeModelInstance();
			return mode.GetElementById(CurrentPackageID).Time;
		}
	}

	/// <summary>
	/// 礼包是否可以领取
	/// </summary>
	/// <returns><c>true</c>, if can package was ised, <c>false</c> otherwise.</returns>
	public bool IsCanPackage(){
		bool isCanGetpackage = false;
		var lastTime = GetLastLoginTime();
		// The gift becomes due PackageTimeInterval minutes after the last login time; it is ready
		// once the span up to that time is zero or negative.
		var starLoginTime = lastTime.AddMinutes (PackageTimeInterval);
		var timeSpan = DateTimeTool.TimeSpanForDateTime(DateTimeTool.NowTime, starLoginTime);
		if(timeSpan<=TimeSpan.Zero){
			isCanGetpackage=true;
		}
		return isCanGetpackage;
	}

	/// <summary>
	/// 是否领取完所有的礼包 -- because it do a  circular
	/// </summary>
	/// <returns><c>true</c>, if finish package was ised, <c>false</c> otherwise.</returns>
	public bool IsFinishPackage(){

		bool isFinisheTimePackage = false;
		// When the id passes the table's row count, every timed package has been claimed;
		// PackageTimeInterval would then look up a row that does not exist.
		if(CurrentPackageID > Singleton<LocalModels.LocalModelManager>.GetSingleton().GetTimegift_TimeModelInstance().GetAllElements().Count){
			isFinisheTimePackage = true;
		}
		return isFinisheTimePackage;
	}

	/// <summary>
	/// Gets the package time span.
	/// </summary>
	/// <returns>The package time span.</returns>
	public TimeSpan GetPackageTimeSpan(){
		var lastTime = GetLastLoginTime();
		var starLoginTime = lastTime.AddMinutes (PackageTimeInterval);
		return DateTimeTool.TimeSpanForDateTime(DateTimeTool.NowTime, starLoginTime);
	}
		

	///////////////////////////////////////////////////明天礼包//////////////////////////////
	/// <summary>
	/// 第一次上线时间
	/// </summary>
	/// <returns>The first login time.</returns>
	public System.DateTime GetFirstLoginTime(){
		string timeString = PlayerPrefs.GetString ("FirstLoginTime");
		// The first call ever stores the current time, and that never changes after, so the
		// next-day gift is due 24 hours after the first launch.
		if (timeString == string.Empty) {
			PlayerPrefs.SetString ("FirstLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime));
		}
		timeString = PlayerPrefs.GetString ("FirstLoginTime");
		return DateTimeTool.StringToDateTime (timeString);
	}
	/// <summary>
	/// 是否能领取
	/// </summary>
	/// <returns><c>true</c>, if next day was ised, <c>false</c> otherwise.</returns>
	public bool IsNextDay(){
		bool isNextDay = false;
		var lastTime = GetFirstLoginTime();
		var starLoginTime = lastTime.AddHours (24);
		var timeSpan = DateTimeTool.TimeSpanForDateTime(DateTimeTool.NowTime, starLoginTime);
		if(timeSpan<=TimeSpan.Zero){
			isNextDay=true;
		}
		return isNextDay;
	}
	/// <summary>
	/// 获得到下一段跨度
	/// </summary>
	/// <returns>The next day time span.</returns>
	public TimeSpan GetNextDayTimeSpan(){
		var lastTime = GetFirstLoginTime();
		var starLoginTime = lastTime.AddHours (24);
		return DateTimeTool.TimeSpanForDateTime(DateTimeTool.NowTime, starLoginTime);
	}

	/// <summary>
	/// 是否领取过明天礼包
	/// </summary>
	/// <value><c>true</c> if this instance is_ getpacke; otherwise, <c>false</c>.</value>
	public bool PullNextDay{
		get{ 
			return PlayerPrefs.GetInt ("PullNextDay", 0) == 0 ? false : true;
		}
		set{
			PlayerPrefs.SetInt ("PullNextDay", value == true ? 1 : 0);
		}
	}

	///////////////////////////////////////////////////------------///////////////////////////////


	/// <summary>
	/// 是否评价过游戏
	/// </summary>
	/// <value><c>true</c> if this instance is rated; otherwise, <c>false</c>.</value>
	public bool IsRated{
		get{
			return PlayerPrefs.GetInt ("IsRated", 0) == 0 ? false : true;
		}
		set{
			PlayerPrefs.SetInt ("IsRated", value == true ? 1 : 0);
		}
	}


	/// <summary>
	/// 判断评分框是否生成
	/// </summary>
	/// <returns><c>true</c>, if open to score view module was ised, <c>false</c> otherwise.</returns>
	public bool IsOpenToScoreViewModule(){
		bool isOpen = false;
		// Asks for a rating only after enough boards and only while the player has not rated yet.
		if(BoardCount >= m_openViewModuleNeedMinBoardCount && IsRated==false){
			isOpen = true;
		}
		return isOpen;
	}

	/// <summary>
	/// 判断主界面可解锁提示是否出现
	/// </summary>
	/// <returns><c>true</c>, if is have unlocked was ised, <c>false</c> otherwise.</returns>
	public bool IsHaveUnlocked(){
		// RoleLockIds rebuilds the list from PlayerPrefs on every access, so this loop rebuilds it
		// twice each pass.
		for(int i=0;i<RoleLockIds.Count;i++){
			var data = GetGiftDataById (RoleLockIds[i]);
			if(data.NeedStar <= StarCount){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 判断是否可以解锁
	/// </summary>
	/// <returns>The first role id that can be unlocked, or 0.</returns>
	public int FirstCanUnlockId(){
		// Returns the lowest locked id the player can afford, since RoleLockIds is in ascending
		// order; 0 means none can be unlocked.
		for(int i=0;i<RoleLockIds.Count;i++){
			var data = GetGiftDataById (RoleLockIds[i]);
			if(data.NeedStar <= StarCount){
				return data.ID;
			}
		}
		return 0;
	}


	/// <summary>
	/// 是否分享
	/// </summary>
	/// <value><c>true</c> if this instance is share; otherwise, <c>false</c>.</value>
	public bool IsShare{
		get{

			return PlayerPrefs.GetInt ("IsShare", 0) == 0 ? false : true;
		}
		set{
			PlayerPrefs.SetInt ("IsShare", value == true ? 1 : 0);
		}
	}
	/// <summary>
	/// once role have unlocked  open this
	/// </summary>
	/// <value><c>true</c> if change select role identifier; otherwise, <c>false</c>.</value>
	public bool ChangeSelectRoleId{
		get{
			return PlayerPrefs.GetInt ("ChangeSelectRoleId", 0) == 0 ? false : true;
		}
		set{
			PlayerPrefs.SetInt ("ChangeSelectRoleId", value == true ? 1 : 0);
		}
	}

}
