/*
 * Holds the player's save data as a MiniJSON dictionary in memory and exposes typed getters and
 * setters over it for items, upgrade levels, per-level progress, gift flags, settings, model
 * unlocks and achievements. At construction InitData either loads the decrypted save file or seeds
 * one from a bundled JSON asset, and keeps that asset's content as a defaults dictionary. Every
 * read goes through GetProperty, which copies a missing key from the defaults into the live data.
 * Every write goes through SetProperty, which changes memory only, until SaveData encrypts and
 * rewrites the whole file. Lists such as per-level stars are stored as '|'-joined strings and
 * converted with ConvertTool on each access, and some setters also raise change events or call the
 * audio and achievement managers.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using System;
using Utils;

/// <summary>
/// Singleton through SingletonBase; all state lives in the two dictionaries below, so every
/// accessor works on one in-memory copy until SaveData writes it out.
/// </summary>
public class PlayerData : SingletonBase<PlayerData> {

    //玩家自身数据
    string DataFileName;

    /// <summary>
    /// Live save data parsed from the decrypted save file; GetProperty adds keys it lacks from the
    /// defaults, so reads can grow it, and SaveData serializes all of it.
    /// </summary>
    Dictionary<string, object> miniJsonData = new Dictionary<string, object>();

    /// <summary>
    /// Defaults parsed from the Resources asset "Data/" + DataFileName, used only as a read
    /// fallback. When no save file existed at load, this is the same dictionary object as
    /// miniJsonData, so the fallback then has nothing extra to offer.
    /// </summary>
    Dictionary<string, object> miniOriginalFileJsonData = new Dictionary<string, object>();

    /// <summary>
    /// Loading happens once, here; the save file and the defaults asset share the name
    /// "PlayerData".
    /// </summary>
    public PlayerData()
    {
        InitData("PlayerData");
    }

    //--------------金龙相关
    public enum ItemType
    {
        /// <summary>
        /// Member names double as JSON keys: the string overloads turn names into members with
        /// Enum.Parse, and GetItemUpgradeId appends a level to ToString(), so renaming a member
        /// changes which save key or ID it maps to. Enlarge has a level under "ItemLevel" but no
        /// count under "Item".
        /// </summary>
        Score,//分数
        Coin,//金币
        Jewel,//宝石
        ProtectShield,//保护罩
        Aircraft,//飞行器
        MultipleCoin,//2倍金币
        MustKill,//必杀
        Magnet,//磁铁
        Enlarge,//增大
        //气息
        HuoQiXi,//火气息
        DiQiXi,//地气息
        JinQiXi,//金气息
        FengQiXi,//风气息
        GuangQiXi,//光气息
        Strength,//体力
    }
    //游戏模式
    public enum GameMode
    {
        /// <summary>
        /// These names are also the exact strings stored under "GameMode" and compared in
        /// IsWuJinGameMode and SetGameMode.
        /// </summary>
        WuJin,
        XunBao,
    }


    //数据改变
    public delegate void PlayerDataChangeHandler<T>(T value);
    /// <summary>
    /// Each event receives the new value right after it is written to memory, before any save.
    /// SetItemNum raises the item events, SetStrength raises StrengthChangeEvent, and
    /// UpdateModelState raises UpdateModelChangeEvent with the model id.
    /// </summary>
    public event PlayerDataChangeHandler<int> CoinChangeEvent;
    public event PlayerDataChangeHandler<int> JewelChangeEvent;
    public event PlayerDataChangeHandler<int> MagnetChangeEvent;
    public event PlayerDataChangeHandler<int> MultipleCoinChangeEvent;
    public event PlayerDataChangeHandler<int> StrengthChangeEvent;
    public event PlayerDataChangeHandler<int> UpdateModelChangeEvent;
    public event PlayerDataChangeHandler<int> SheildChangeEvent;
    public event PlayerDataChangeHandler<int> MustKillChangeEvent;
    public event PlayerDataChangeHandler<int> AircraftChangeEvent;

    #region 初始化，保存游戏数据相关
    /// <summary>
    /// Chooses the data source by whether the save file exists. If it does, live data is the
    /// decrypted file and defaults come from the asset. If not, the asset text is encrypted into a
    /// new save file and parsed once to serve as both live data and defaults.
    /// </summary>
    void InitData(string fileName)
    {
        DataFileName = fileName;
        if (FileTool.IsFileExists(DataFileName))
        {
            string playerDataString = FileTool.ReadFile(DataFileName);
            // The file holds encrypted JSON text, so it is decrypted with DesCode.PassWord before
            // MiniJSON parses it; SaveData must encrypt with the same key for this to read back.
            this.miniJsonData = Json.Deserialize(DesCode.DecryptDES(playerDataString, DesCode.PassWord)) as Dictionary<string, object>;
            // Defaults are read from the bundled asset even when a save exists, so keys present in
            // the asset but absent from the save can still be served by GetProperty.
            this.miniOriginalFileJsonData = Json.Deserialize(((TextAsset)Resources.Load("Data/" + DataFileName)).text) as Dictionary<string, object>;
        }
        else
        {
            TextAsset playerDatas = Resources.Load("Data/" + DataFileName) as TextAsset;
            string codeText = playerDatas.text;
            // The save file is written immediately, so the next launch takes the other branch.
            FileTool.createORwriteFile(DataFileName, DesCode.EncryptDES(codeText, DesCode.PassWord));
            this.miniJsonData = Json.Deserialize(codeText) as Dictionary<string, object>;
            // Same object, not a copy: writes to live data also show up in the defaults.
            this.miniOriginalFileJsonData = this.miniJsonData;
        }
    }

    //保存最新数据
    public void SaveData()
    {
        // The only place data reaches disk. The whole live dictionary, including defaults copied
        // in by reads, is serialized, encrypted with the key InitData decrypts with, and written
        // over the file. Setter calls made since the last save are not on disk until this runs.
        FileTool.createORwriteFile(DataFileName, DesCode.EncryptDES(Json.Serialize(this.miniJsonData), DesCode.PassWord));
    }

    //获取属性
    object GetProperty(string keyName)
    {
        object property;
        try
        {
            // A missing key makes the Dictionary indexer throw KeyNotFoundException, which sends
            // control to the fallback.
            property = this.miniJsonData[keyName];
        }
        catch
        {
            // Takes the default and stores it in live data, so later reads hit directly and
            // SaveData persists it. If the defaults lack the key too, this indexer throws out of
            // the method.
            property = this.miniOriginalFileJsonData[keyName];
            this.miniJsonData[keyName] = property;
        }
        return property;
    }

    //获取两级属性
    object GetProperty(string keyName, string secondKeyName)
    {
        object property;
        try
        {
            // Any failure here lands in the catch: a missing first-level key, a missing
            // second-level key, or a first-level value that is not a dictionary, where the as-cast
            // yields null and the next line throws.
            Dictionary<string, object> dic = this.miniJsonData[keyName] as Dictionary<string, object>;
            property = dic[secondKeyName];
        }
        catch
        {
            // The defaults must contain both levels of the key, or the exception escapes the
            // method.
            Dictionary<string, object> dic = this.miniOriginalFileJsonData[keyName] as Dictionary<string, object>;
            property = dic[secondKeyName];
            // A first-level section the live save lacks is made empty; only the second-level key
            // is filled in from the defaults.
            if (!this.miniJsonData.ContainsKey(keyName))
            {
                this.miniJsonData[keyName] = new Dictionary<string, object>();
            }
            Dictionary<string, object> dicLast = this.miniJsonData[keyName] as Dictionary<string, object>;
            // Only the requested second-level key is copied in, so the rest of a section is filled
            // one read at a time.
            dicLast[secondKeyName] = property;
        }
        return property;
    }

    //设置属性
    void SetProperty(string keyName, object value)
    {
        // Adds or overwrites in memory with no check against the defaults; nothing is written to
        // disk.
        this.miniJsonData[keyName] = value;
    }

    //设置两级属性
    void SetProperty(string keyName, string secondKeyName, object value)
    {
        // No fallback here: the first-level section must already be in live data, for example
        // after a GetProperty read of the same section, or the indexer throws
        // KeyNotFoundException.
        Dictionary<string, object> dic = this.miniJsonData[keyName] as Dictionary<string, object>;
        dic[secondKeyName] = value;
    }
	#endregion

    #region 数据打印相关
    //测试数据log
    public void TestDataLog()
    {
        // Debug dump through the string overloads; because reads go through GetProperty, calling
        // it can add missing item keys from the defaults to the live data.
        Debug.Log("\n=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=--=-=");
        Debug.Log("金币: " + GetItemNum("Coin")); 
        Debug.Log("飞行器: " + GetItemNum("Aircraft")); 
        Debug.Log("护盾: " + GetItemNum("ProtectShield")); 
        Debug.Log("磁铁: " + GetItemNum("Magnet")); 
        Debug.Log("必杀: " + GetItemNum("MustKill")); 
        Debug.Log("双倍金币: " + GetItemNum("MultipleCoin")); 
        Debug.Log("风气息: " + GetItemNum("FengQiXi"));
        Debug.Log("火气息: " + GetItemNum("HuoQiXi"));
        Debug.Log("地气息: " + GetItemNum("DiQiXi"));
        Debug.Log("金气息: " + GetItemNum("JinQiXi"));
        Debug.Log("光气息: " + GetItemNum("GuangQiXi"));
    }
    #endregion

    #region 物品属性操作 例如: 当前拥有的金币、宝石数量相关
    /// <summary>
    /// Each case reads "Item"/&lt;name&gt;. Enlarge and any undefined value fall to the default
    /// branch, which logs an error and returns 0. The (int) cast unboxes, so the stored object must
    /// be a boxed int.
    /// </summary>
    public int GetItemNum(ItemType itemType)
    {
        int num;
        switch (itemType)
        {
            case ItemType.Score:
                num = (int)GetProperty("Item", "Score"); break;
            case ItemType.Coin:
                num = (int)GetProperty("Item", "Coin"); break;
            case ItemType.Jewel:
                num = (int)GetProperty("Item", "Jewel"); break;
            case ItemType.ProtectShield:
                num = (int)GetProperty("Item", "ProtectShield"); break;
            case ItemType.Aircraft:
                num = (int)GetProperty("Item", "Aircraft"); break;
            case ItemType.MultipleCoin:
                num = (int)GetProperty("Item", "MultipleCoin"); break;
            case ItemType.MustKill:
                num = (int)GetProperty("Item", "MustKill"); break;
            case ItemType.Magnet:
                num = (int)GetProperty("Item", "Magnet"); break;
            case ItemType.HuoQiXi:
                num = (int)GetProperty("Item", "HuoQiXi"); break;
            case ItemType.DiQiXi:
                num = (int)GetProperty("Item", "DiQiXi"); break;
            case ItemType.JinQiXi:
                num = (int)GetProperty("Item", "JinQiXi"); break;
            case ItemType.FengQiXi:
                num = (int)GetProperty("Item", "FengQiXi"); break;
            case ItemType.GuangQiXi:
                num = (int)GetProperty("Item", "GuangQiXi"); break;
            case ItemType.Strength:
                num = (int)GetProperty("Item", "Strength"); break;
            default:
                Debug.LogError("Error Type : " + itemType); return 0;
        }
        return num;
    }

    /// <summary>
    /// Enum.Parse here is case-sensitive and throws ArgumentException for a name that is not an
    /// ItemType member, such as "coin".
    /// </summary>
    public int GetItemNum(string itemTypeStr)
    {
        return GetItemNum((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr));
    }

    public void SetItemNum(string itemTypeStr,int num)
    {
        SetItemNum((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr), num);
    }
    /// <summary>
    /// Writes "Item"/&lt;name&gt;. Only Coin, Jewel, ProtectShield, Aircraft, MultipleCoin,
    /// MustKill and Magnet raise an event; Score, the QiXi members and Strength are stored without
    /// notification, so Strength listeners hear only through SetStrength.
    /// </summary>
    public void SetItemNum(ItemType itemType, int num)
    {

        switch (itemType)
        {
            case ItemType.Score:
                SetProperty("Item", "Score", num); break;
            case ItemType.Coin:
                SetProperty("Item", "Coin", num);
                if (CoinChangeEvent != null)
                    CoinChangeEvent(num);
                break;
            case ItemType.Jewel:
                SetProperty("Item", "Jewel", num);
                if (JewelChangeEvent != null)
                    JewelChangeEvent(num);
                break;
            case ItemType.ProtectShield:
                SetProperty("Item", "ProtectShield", num);
                if (SheildChangeEvent != null)
                    SheildChangeEvent(num);
                break;
            case ItemType.Aircraft:
                SetProperty("Item", "Aircraft", num);
                if (AircraftChangeEvent != null)
                    AircraftChangeEvent(num);
                break;
            case ItemType.MultipleCoin:
                SetProperty("Item", "MultipleCoin", num);
                if (MultipleCoinChangeEvent != null)
                    MultipleCoinChangeEvent(num);
                break;
            case ItemType.MustKill:
                SetProperty("Item", "MustKill", num);
                if (MustKillChangeEvent != null)
                    MustKillChangeEvent(num);
                break;
            case ItemType.Magnet:
                SetProperty("Item", "Magnet", num);
                if (MagnetChangeEvent != null)
                    MagnetChangeEvent(num);
                break;
            case ItemType.HuoQiXi:
                SetProperty("Item", "HuoQiXi", num); break;
            case ItemType.DiQiXi:
                SetProperty("Item", "DiQiXi", num); break;
            case ItemType.JinQiXi:
                SetProperty("Item", "JinQiXi", num); break;
            case ItemType.FengQiXi:
                SetProperty("Item", "FengQiXi", num); break;
            case ItemType.GuangQiXi:
                SetProperty("Item", "GuangQiXi", num); break;
            case ItemType.Strength:
                SetProperty("Item", "Strength", num); break;
            default:
                Debug.LogError("Error Type : " + itemType); break;
        }
    }

    /// <summary>
    /// Read-modify-write with no bounds: Coin 120 plus 30 stores 150. Both steps go through the
    /// enum switches, so for Enlarge the read yields 0 and the write only logs an error.
    /// </summary>
    public void AddItemNum(ItemType itemType, int num)
    {
        int lastNumber = GetItemNum(itemType);
        SetItemNum(itemType, num + lastNumber);
    }

    public void AddItemNum(string itemTypeStr, int num)
    {
        AddItemNum((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr), num);
    }

    /// <summary>
    /// No floor at zero: Coin 30 reduced by 50 stores -20.
    /// </summary>
    public void ReduceItemNum(ItemType itemType, int num)
    {
        int lastNumber = GetItemNum(itemType);
        SetItemNum(itemType, lastNumber - num);
    }

    public void ReduceItemNum(string itemTypeStr, int num)
    {
        ReduceItemNum((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr), num);
    }

    #endregion

    #region 体力相关
    /// <summary>
    /// 获取体力
    /// </summary>
    /// <returns></returns>
    public int GetStrength() {
        // Same "Item"/"Strength" value that GetItemNum(ItemType.Strength) reads.
        return GetItemNum(ItemType.Strength);
    }
    /// <summary>
    /// 设置体力
    /// </summary>
    /// <returns></returns>
    public void SetStrength(int num) {
        // SetItemNum raises nothing for Strength, so the event is raised here after the write.
        SetItemNum(ItemType.Strength, num);
        if (StrengthChangeEvent != null)
        {
            StrengthChangeEvent(num);
        }
    }
    /// <summary>
    /// 添加体力
    /// </summary>
    /// <returns></returns>
    public void AddStrength(int num) {
        // Adding and reducing both route through SetStrength so the event fires; for example 5
        // plus 3 stores 8 and passes 8 to listeners.
        int lastNumber = GetStrength();
        SetStrength(lastNumber + num);
    }
    /// <summary>
    /// 减少体力
    /// </summary>
    /// <returns></returns>
    public void ReduceStrength(int num) {
        int lastNumber = GetStrength();
        SetStrength(lastNumber - num);
    }
    #endregion

    #region 永久2倍金币相关
    //永久2倍金币
    public int GetForeverMultipleCoin()
    {
        // ToString then int.Parse accepts the stored value whether it is a number or numeric text.
        return int.Parse(GetProperty("ForeverMultipleCoin").ToString());
    }
    public void SetForeverMultipleCoin()
    {
        // Always writes 1; nothing in this class sets it back to another value.
        SetProperty("ForeverMultipleCoin", 1);
    }
	#endregion

    #region 游戏模式设置
    //当前是否是无禁模式
    public string GetGameMode()
    {
        // Returns the stored text as is; SetGameMode only ever writes a GameMode member name.
        return GetProperty("GameMode").ToString();
    }

    public bool IsWuJinGameMode()
    {
        // CompareTo returns 0 only for an equal string under a culture-sensitive, case-sensitive
        // comparison, so "wujin" does not match.
        return (GetGameMode().CompareTo(GameMode.WuJin.ToString()) == 0);
    }

    public void SetGameMode(string gameMode)
    {
        // Any other string is ignored without a log or exception, leaving the previous mode
        // stored.
        if (gameMode.CompareTo(GameMode.WuJin.ToString()) == 0 ||
            gameMode.CompareTo(GameMode.XunBao.ToString()) == 0)
        {
            SetProperty("GameMode", gameMode);
        }
    }

    //解锁无禁模式
    public void SetIsUnlockWuJinState(bool state)
    {
        // Stored as a bool; the getter goes through ToString and bool.Parse, so a "true" or
        // "false" text default also reads back.
        SetProperty("IsUnlockWuJin", state);
    }

    public bool GetIsUnlockWuJinState()
    {
        return bool.Parse(GetProperty("IsUnlockWuJin").ToString());
    }
	#endregion

    #region 礼包相关
    //是否使用金币购买礼包
    public bool GetGiftPayType()
    {
        // bool.Parse over ToString accepts either a bool or text such as "True" or "false".
        bool giftType = bool.Parse(GetProperty("GiftPayType").ToString());
        return giftType;
    }
    //是否是新玩家
    public bool GetNewPlayerState()
    {
        // Direct (bool) unboxing: unlike the bool.Parse getters, this throws InvalidCastException
        // if the stored or default value is text. The same holds for the other (bool) getters in
        // this class.
        return (bool)GetProperty("IsNewPlayer");
    }
    //将新手玩家状态设置为false
    public void SetNewPlayerToFalse()
    {
        // One-way here: this class offers no setter that puts the flag back to true.
        SetProperty("IsNewPlayer", false);
    }
    //首充礼包状态
    public bool GetFirstBuyState()
    {
        return (bool)GetProperty("FirstBuyState");
    }
    //首充礼包状态
    public void SetFirstBuyState(bool state)
    {
        SetProperty("FirstBuyState", state);
    }
    //是否购买了超值大礼包
    public bool GetSupperGiftState()
    {
        return (bool)GetProperty("SupperGiftState");
    }
    //超值大礼包状态
    public void SetSupperGiftState(bool state)
    {
        SetProperty("SupperGiftState", state);
    }

    //新手礼包状态 标识是否已经弹出新手礼包
    public bool GetNewPlayerGiftState()
    {
        return (bool)GetProperty("NewPlayerGiftState");
    }
    //在线时间礼包状态 标识是否已经弹出在线时间礼包
    public void SetShowOnlineGiftState(bool state)
    {
        SetProperty("ShowOnlineGiftState", state);
    }
    //在线时间礼包状态 标识是否已经弹出在线时间礼包
    public bool GetShowOnlineGiftState()
    {
        return (bool)GetProperty("ShowOnlineGiftState");
    }
    //新手礼包状态 标识是否已经弹出新手礼包
    public void SetNewPlayerGiftState(bool state)
    {
        SetProperty("NewPlayerGiftState", state);
    }
    //每关礼包状态
    public bool GetGuanqiaLibaoState()
    {
        return bool.Parse(GetProperty("GuanqiaLibaoState").ToString());
    }
    //每关礼包状态
    public void SetGuanqiaLibaoState(bool state)
    {
        SetProperty("GuanqiaLibaoState", state);
    }
    //领取难度减半次数
    public int GetUseNanduJianbanTimes()
    {
        // The key is "GetNanduJianbanTimes", not the method name; the value is read through
        // ToString and int.Parse.
        return int.Parse(GetProperty("GetNanduJianbanTimes").ToString());
    }
    public void AddUseNanduJianbanTimes()
    {
        // Read then write: a count of 2 becomes 3, stored as an int.
        SetProperty("GetNanduJianbanTimes", GetUseNanduJianbanTimes()+1);
    }

    #endregion

    #region 设置:包括音量,音效
    /// <summary>
    /// 音效 false：关闭；true:打开
    /// </summary>
    /// <returns></returns>
    public bool GetSoundState()
    {
        // A stored bool prints as "True" or "False", and bool.Parse ignores case, so both a bool
        // and its text form round-trip.
        bool soundState = bool.Parse(GetProperty("SoundOn").ToString());
        return soundState;
    }

    public void SetSoundState(bool state)
    {
        SetProperty("SoundOn", state);
    }

    /// <summary>
    /// 音量 false：关闭；true:打开
    /// </summary>
    /// <returns></returns>
    public bool GetMusicState()
    {
        // Read the same way as SoundOn, from its own key "MusicOn".
        bool musicState = bool.Parse(GetProperty("MusicOn").ToString());
        return musicState;
    }

    public void SetMusicState(bool state)
    {
        SetProperty("MusicOn", state);
    }
    #endregion

    #region 计金相关
    /// <summary>
    /// 获取计金的概率
    /// </summary>
    /// <param name="aotemanId"></param>
    /// <returns></returns>
    public int GetManJiPercent(int aotemanId)
    {
        // Second-level lookup under "ManJiPercent" keyed by the id's decimal text; id 12 uses key
        // "12".
        int percent = int.Parse(GetProperty("ManJiPercent", aotemanId.ToString()).ToString());
        return percent;
    }

    /// <summary>
    /// 设置计金的概率
    /// </summary>
    public void SetManJiPercent(int aotemanId,int percent)
    {
        // The "ManJiPercent" section must already exist in live data, since the two-level setter
        // has no fallback.
        SetProperty("ManJiPercent", aotemanId.ToString(), percent);
    }
    #endregion

    #region 活动统计相关

    public int GetDoubleCoinUserCount()
    {
        // These counters are written as ints but read through ToString and int.Parse, so numeric
        // text also works.
        return int.Parse(GetProperty("DoubleCoinUser").ToString());
    }
    public void SetDoubleCoinUserCount(int count)
    {
        SetProperty("DoubleCoinUser", count);
    }

    public int GetMaxStrenthUserCount()
    {
        return int.Parse(GetProperty("MaxStrengthUser").ToString());
    }
    public void SetMaxStrenthUserCount(int count)
    {
        SetProperty("MaxStrengthUser", count);
    }

    public int GetFisrtBuyGiftUserCount()
    {
        return int.Parse(GetProperty("FirstGiftBagUser").ToString());
    }
    public void SetFisrtBuyGiftUserCount(int count)
    {
        SetProperty("FirstGiftBagUser", count);
    }
    #endregion

    #region 模型解锁相关
    /// <summary>
    /// 获取当前选中模型
    /// </summary>
    public int GetSelectedModel()
    {
        // Unboxing cast: the stored value must be a boxed int, which SetSelectedModel writes.
        return (int)GetProperty("SelectedModel");
    }

    /// <summary>
    /// 设置当前选中模型
    /// </summary>
    public void SetSelectedModel(int modelId)
    {
        SetProperty("SelectedModel", modelId);
    }

    /// <summary>
    /// 获取模型的状态
    /// </summary>
    public int[] GetModelState()
    {
        // ModelState is one '|'-joined string of model ids, converted to an array on every call.
        int[] modelState = ConvertTool.StringToAnyTypeArray<int>(GetProperty("ModelState").ToString(), '|');
        return modelState;
    }
    /// <summary>
    /// 设置模型的状态
    /// </summary>
    public void SetModelState(int[] modelState)
    {
        if (modelState == null)
        {
            // A null array is stored as an empty string.
            SetProperty("ModelState", string.Empty);
            return;
        }
        // Rejoins with '|' and replaces the whole stored string.
        SetProperty("ModelState", ConvertTool.AnyTypeArrayToString<int>(modelState,"|"));
    }

    /// <summary>
    /// 更新模型状态
    /// </summary>
    public void UpdateModelState(int modelId)
    {
        // The voice clip depends on the last decimal digit: ids ending in 2 to 5 play one of four
        // clips, and any other remainder, including negative ones, plays nothing.
        AudioManger.Instance.StopSound(AudioManger.SoundName.UpdateUI);

        switch (modelId%10)
        {
            case 2:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayOne); break;
            case 3:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayTwo); break;
            case 4:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayThree); break;
            case 5:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFour); break;
        }
        // Entries are grouped by modelId / 100 with integer division. With state "101|203", id 205
        // falls in group 2, replaces 203 and becomes the selected model, giving "101|205"; id 302
        // matches no group and is appended, giving "101|203|302" with SelectedModel unchanged.
        int[] tempArray = GetModelState();
        for (int i = 0; i < tempArray.Length; i++)
        {
            if ((tempArray[i] / 100) == (modelId / 100))
            {
                // Goes through the singleton instance rather than this.
                SingletonBase<PlayerData>.Instance.SetSelectedModel(modelId);
                tempArray[i] = modelId;
                SetModelState(tempArray);
                if (UpdateModelChangeEvent != null)
                {
                    UpdateModelChangeEvent(modelId);
                }
                // Only the first entry in the matching group is replaced; returning here skips the
                // append below.
                return;
            }
        }
        // New group: the id is appended, and SelectedModel is not updated on this path.
        int[] result = ConvertTool.AnyTypeArrayAddItem<int>(tempArray, modelId);
        SetModelState(result);
        if (UpdateModelChangeEvent != null)
        {
            UpdateModelChangeEvent(modelId);
        }
    }

    #endregion

    #region 关卡解锁相关
    /// <summary>
    /// 获取当前选中关卡
    /// </summary>
    public int GetSelectedLevel()
    {
       // SelectedLevel is 1-based; the per-level methods below index their arrays with level - 1.
       return (int)GetProperty("SelectedLevel");
    }

    /// <summary>
    /// 设置当前选中关卡
    /// </summary>
    public void SetSelectedLevel(int levelId)
    {
        SetProperty("SelectedLevel", levelId);
    }

    /// <summary>
    /// 获取关卡星星的状态
    /// </summary>
    public int[] GetLevelStarState()
    {
        // Per-level star counts, '|'-joined; element 0 belongs to level 1.
        int[] result = ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelStarState").ToString(), '|');
        return result;
    }

    public int GetLevelStarState(int level)
    {
        int[] levelArr = GetLevelStarState();
        // Levels past the end read as 0: "3|2" with level 3 gives 0. Level must be at least 1,
        // since level 0 indexes -1 and throws.
        if (levelArr == null || levelArr.Length < level)
        {
            return 0;
        }
        return levelArr[level - 1];
    }

    /// <summary>
    /// 获取关卡秘诀宝箱的状态
    /// </summary>
    public int[] GetLevelMiZhangState()
    {
        // Same layout as the star list: one entry per level, element 0 for level 1.
        int[] result = ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelMiZhangState").ToString(), '|');
        return result;
    }

    public int GetLevelMiZhangState(int level)
    {
        int[] levelArr = GetLevelMiZhangState();
        // Missing levels read as 0; level must be at least 1.
        if (levelArr == null || levelArr.Length < level)
        {
            return 0;
        }
        return levelArr[level - 1];
    }

    /// <summary>
    /// 获取关卡悬赏宝箱的状态
    /// </summary>
    public int[] GetLevelKuiZengState()
    {
        // Same layout again, under the key "LevelKuiZengState".
        int[] result = ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelKuiZengState").ToString(), '|');
        return result;
    }
    public int GetLevelKuiZengState(int level)
    {
        int[] levelArr = GetLevelKuiZengState();
        if (levelArr == null || levelArr.Length < level)
        {
            return 0;
        }
        return levelArr[level - 1];
    }
    /// <summary>
    /// 获取当前挑战关卡
    /// </summary>
    public int GetCurrentChallengeLevel()
    {
        // Unboxing cast; SetCurrentChallengeLevel stores a boxed int.
        return (int)GetProperty("CurrentChallengeLevel");
    }

    /// <summary>
    /// 设置当前挑战关卡
    /// </summary>
    public void SetCurrentChallengeLevel(int levelId)
    {
        SetProperty("CurrentChallengeLevel", levelId);
    }

    /// <summary>
    /// 设置关卡星星的状态
    /// </summary>
    public void SetLevelStarState(int[] state)
    {
        // A null array is stored as an empty string.
        if (state == null)
        {
            SetProperty("LevelStarState", string.Empty);
            return;
        }
        SetProperty("LevelStarState", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
    }

    /// <summary>
    /// 设置每关的星星数目
    /// </summary>
    public void SetLevelStarState(int level, int starNum)
    {
        // Overwrites slot level - 1 when it exists: "3|2" with level 2 and 1 star gives "3|1".
        int[] levelArr = GetLevelStarState();

        if (levelArr == null || levelArr.Length < level)
        {
            // Past the end, exactly one entry is appended at index Length: "3|2" with level 3
            // gives "3|2|starNum".
            int[] tempArray = ConvertTool.AnyTypeArrayAddItem<int>(levelArr, starNum);
            SetLevelStarState(tempArray);
            return;
        }
        levelArr[level - 1] = starNum;
        SetLevelStarState(levelArr);
    }

    /// <summary>
    /// 设置关卡秘诀宝箱的状态
    /// </summary>
    public void SetLevelMiZhangState(int[] state)
    {
        if (state == null)
        {
            SetProperty("LevelMiZhangState", string.Empty);
            return;
        }
        SetProperty("LevelMiZhangState", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
    }

    /// <summary>
    /// 设置每关的秘诀宝箱状态  0：表示没有; 1：表示可以领取; 2：表示已经领取
    /// </summary>
    public void SetLevelMiZhangState(int level, int state)
    {
        int[] levelArr = GetLevelMiZhangState();
        // count is how many entries are missing up to this level; it is zero or negative when the
        // array is already long enough, which skips the loop.
        int count = levelArr == null ? level : level - levelArr.Length;
        //比如通到第五关了，前四关却没有宝箱数组，临时前面加上凑数的 0
        for (; count > 0; count--)
        {
            // Padding example: "2|1" with level 5 gives count 3, then "2|1|0|0|0", and the
            // assignment below makes "2|1|0|0|state".
            levelArr = ConvertTool.AnyTypeArrayAddItem<int>(levelArr, 0);
        }
        // After padding, the array has at least level entries, so this index is in range for any
        // level of 1 or more.
        levelArr[level - 1] = state;
        SetLevelMiZhangState(levelArr);
    }
    /// <summary>
    /// 设置关卡悬赏宝箱的状态
    /// </summary>
    public void SetLevelKuiZengState(int[] state)
    {
        if (state == null)
        {
            SetProperty("LevelKuiZengState", string.Empty);
            return;
        }
        SetProperty("LevelKuiZengState", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
    }
    /// <summary>
    /// 设置每关的悬赏宝箱状态  0：表示没有; 1：表示可以领取; 2：表示已经领取
    /// </summary>
    public void SetLevelKuiZengState(int level, int state)
    {
        int[] levelArr = GetLevelKuiZengState();
        int count = levelArr == null ? level : level - levelArr.Length;
        //比如通到第五关了，前四关却没有宝箱数组，临时前面加上凑数的 0
        for (; count > 0; count--)
        {
            // Same padding as the MiZhang list: "2" with level 3 gives count 2, then "2|0|0", and
            // the assignment makes "2|0|state".
            levelArr = ConvertTool.AnyTypeArrayAddItem<int>(levelArr, 0);
        }
        levelArr[level - 1] = state;
        SetLevelKuiZengState(levelArr);
    }

    public int GetWuJinHighestScroe()
    {
        // Reads "WuJinHighestScore"; neither this getter nor the setter compares with the old
        // record.
        return (int)GetProperty("WuJinHighestScore");
    }
    /// <summary>
    /// 当打破记录时的分数
    /// </summary>
    public void SetWuJinHighestScroe(int score)
    {
        SetProperty("WuJinHighestScore", score);
    }
    /// <summary>
    /// 获取当前关已玩次数
    /// </summary>
    public int GetLevePlayCount()
    {
        // Play counts are indexed by the selected level, not by a parameter.
        int level = GetSelectedLevel();
        int[] levelArr = ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelCount").ToString(), '|');
        if (levelArr == null || level > levelArr.Length)
        {
            return 0;
        }
        return levelArr[level - 1];
    }
    /// <summary>
    /// 设置当前关卡玩了几次
    /// </summary>
    public void SetLevelPlayCount()
    {
        int level = GetSelectedLevel();
        int[] levelArr = ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelCount").ToString(), '|');
        // A level past the end gets one appended entry of 1, recording its first play; otherwise
        // the count is raised in place, so "4|2" with level 2 becomes "4|3".
        if (levelArr == null || levelArr.Length < level)
        {
            int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(levelArr, 1);
            SetProperty("LevelCount", ConvertTool.AnyTypeArrayToString<int>(tempArr, "|"));
        }
        else
        {
            levelArr[level-1]+=1;
            SetProperty("LevelCount", ConvertTool.AnyTypeArrayToString<int>(levelArr, "|"));
        }
    }
    /// <summary>
    /// 获取关卡礼包状态
    /// </summary>
    /// <returns></returns>
    public int GetEveryLevelLiBaoSate() {
        int level = GetSelectedLevel();
        // 1 means the gift was taken and 0 means not; levels beyond the array read 0.
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelLiBaoState").ToString(), '|');
        if (state == null || level > state.Length)
        {
            return 0;
        }
        return state[level - 1];
    }
    /// <summary>
    /// 设置关卡礼包状态,只有领取礼包时才能设置状态
    /// </summary>
    /// <param name="isGet"></param>
    public void SetEveryLevelLiBaoSate(bool isGet) {
        int level = GetSelectedLevel();
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelLiBaoState").ToString(), '|');
        if (state == null || state.Length < level)
        {
            // Past the end, one entry is appended; otherwise slot level - 1 is overwritten.
            int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(state, isGet ? 1 : 0);
            SetProperty("EveryLevelLiBaoState", ConvertTool.AnyTypeArrayToString<int>(tempArr, "|"));
        }
        else
        {
            state[level - 1] = isGet ? 1 : 0;
            SetProperty("EveryLevelLiBaoState", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
        }
    }
    /// <summary>
    /// 检查这一关有没有礼包状态，如果没有那么添加进去，未达成
    /// </summary>
    public void CheckAndSetEveryLevelLiBaoSate() {
        int level = GetSelectedLevel();
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelLiBaoState").ToString(), '|');
        // Only adds a 0 entry when the selected level has none; an existing 1 is left alone.
        if (state == null || state.Length < level)
        {
            int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(state, 0);
            SetProperty("EveryLevelLiBaoState", ConvertTool.AnyTypeArrayToString<int>(tempArr, "|"));
        }
    }

    /// <summary>
    /// 获取得分礼包状态 (后该需求，阿特曼里面仅有一个礼包)
    /// </summary>
    /// <returns></returns>
    public int GetEveryLevelScoreLiBaoSate()
    {
        int level = GetSelectedLevel();
        // Same layout and rules as EveryLevelLiBaoState, under its own key.
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelScoreLiBaoState").ToString(), '|');
        if (state == null || level > state.Length)
        {
            return 0;
        }
        return state[level - 1];
    }
    /// <summary>
    /// 设置得分礼包状态,只有领取礼包时才能设置状态   (后该需求，阿特曼里面仅有一个礼包)
    /// </summary>
    /// <param name="isGet"></param>
    public void SetEveryLevelScoreLiBaoSate(bool isGet)
    {
        int level = GetSelectedLevel();
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelScoreLiBaoState").ToString(), '|');
        if (state == null || state.Length < level)
        {
            int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(state, isGet ? 1 : 0);
            SetProperty("EveryLevelScoreLiBaoState", ConvertTool.AnyTypeArrayToString<int>(tempArr, "|"));
        }
        else
        {
            state[level - 1] = isGet ? 1 : 0;
            SetProperty("EveryLevelScoreLiBaoState", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
        }
    }
    /// <summary>
    /// 获取是否是老阿特曼的版本
    /// </summary>
    /// <returns></returns>
    public bool GetIsOldAotemanVersion()
    {
        // Unboxing cast: the stored value must be a bool.
        return (bool)GetProperty("IsOldAotemanVersion");
    }
    /// <summary>
    /// 检查这一关有没有得分礼包状态，如果没有那么添加进去，未达成   (后该需求，阿特曼里面仅有一个礼包)
    /// </summary>
    public void CheckAndSetEveryLevelScoreLiBaoSate() {
        int level = GetSelectedLevel();
        int[] state = ConvertTool.StringToAnyTypeArray<int>(GetProperty("EveryLevelScoreLiBaoState").ToString(), '|');
        if (state == null || state.Length < level)
        {
            // Adds a 0 only when missing, like the non-score check above.
            int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(state, 0);
            SetProperty("EveryLevelScoreLiBaoState", ConvertTool.AnyTypeArrayToString<int>(tempArr, "|"));
        }
    }
    /// <summary>
    /// 设置是否是老阿特曼的版本
    /// </summary>
    /// <param name="isOld"></param>
    public void SetIsOldAotemanVersion(bool isOld)
    {
        SetProperty("IsOldAotemanVersion", isOld);
    }
    #endregion

    #region 道具等级相关
    //获取道具等级
    public int GetItemLevel(ItemType itemType){
        //只有4中道具需要监测等级
        int level;
        // Only these four types have a level under "ItemLevel"; any other logs an error and
        // returns 0.
        switch (itemType)
        {
            case ItemType.ProtectShield:
                level = (int)GetProperty("ItemLevel", "ProtectShield"); break;
            case ItemType.Aircraft:
                level = (int)GetProperty("ItemLevel", "Aircraft"); break;
            case ItemType.Enlarge:
                level = (int)GetProperty("ItemLevel", "Enlarge"); break;
            case ItemType.Magnet:
                level = (int)GetProperty("ItemLevel", "Magnet"); break;
            default: Debug.LogError("Error Type : " + itemType); return 0;
        }
        return level;
    }

    public int GetItemLevel(string itemTypeStr)
    {
        return GetItemLevel((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr));
    }

    /// <summary>
    /// 设置道具等级
    /// </summary>
    public void SetItemLevel(string itemTypeStr, int level)
    {
        SetItemLevel((ItemType)Enum.Parse(typeof(ItemType), itemTypeStr), level);
    }
    public void SetItemLevel(ItemType itemType, int level)
    {
        // Writes "ItemLevel"/<name>. The section must exist in live data; other types only log an
        // error.
        switch (itemType)
        {
            case ItemType.ProtectShield:
                SetProperty("ItemLevel", "ProtectShield", level);
                break;
            case ItemType.Aircraft:
                SetProperty("ItemLevel", "Aircraft", level);
                break;
            case ItemType.Enlarge:
                SetProperty("ItemLevel", "Enlarge", level);
                break;
            case ItemType.Magnet:
                SetProperty("ItemLevel", "Magnet", level);
                break;
            default: Debug.LogError("Error Type : " + itemType); break;
        }
    }
    #endregion

    #region 获取道具升级Id
    public string GetItemUpgradeId(ItemType itemType)
    {
        // Joins the enum name and its current level: Magnet at level 2 gives "Magnet2". An
        // unsupported type logs an error and yields, for example, "Coin0".
        return itemType.ToString() + GetItemLevel(itemType);
    }
    #endregion

    #region 每日签到
    public int GetSignInTimes()
    {
        // Unboxing cast; SetSignInTimes stores a boxed int.
        return (int)GetProperty("SignInTimes");
    }
    public void SetSignInTimes(int times)
    {
        SetProperty("SignInTimes", times);
    }

    public string GetLastSignInDate()
    {
        // The cast needs a stored string; no parsing or format check is done here.
        return (string)GetProperty("LastSignInDate");
    }
    public void SetLastSignInDate(string date)
    {
        // Any text is stored as given; the getter casts it back to string.
        SetProperty("LastSignInDate", date);
    }

    public string GetLastActivityNoticeDate()
    {
        // Same string cast as GetLastSignInDate, on its own key.
        return (string)GetProperty("LastActivityNoticeDate");
    }

    public void SetLastActivityNoticeDate(string date)
    {
        SetProperty("LastActivityNoticeDate", date );
    }
	#endregion

    #region 新手引导相关
    //获取是否已经显示了复活引导
    public bool GetShowRebornGuide()
    {
        // Unboxing bool casts for both guide flags.
        return (bool)GetProperty("ShowRebornGuide");
    }
    public void SetShowRebornGuide(bool show)
    {
        SetProperty("ShowRebornGuide",show);
    }
    //是否已经显示了升级引导
    public bool GetShowUpgradeGuide()
    {
        return (bool)GetProperty("ShowUpgradeGuide");
    }
    public void SetShowUpgradeGuide(bool show)
    {
        SetProperty("ShowUpgradeGuide", show);
    }
    #endregion

    #region 兑换码相关
    /// <summary>
    /// 设置兑换码
    /// </summary>
    public void SetExchangeCode(string code)
    {
        // Replaces the whole list with this value, unlike AddExchangeCode, which appends.
        SetProperty("ExchangeCode", code);
    }
    /// <summary>
    /// 获取兑换码
    /// </summary>
    public string[] GetExchangeCode()
    {
        // Empty text returns null rather than an empty array; otherwise the text is split on '|',
        // so "A|B" gives two entries.
        string ExchangeCode = GetProperty("ExchangeCode").ToString();
        if (string.IsNullOrEmpty(ExchangeCode))
        {
            return null;
        }
        string[] codeArr = ExchangeCode.Split(new char[]{'|'});
        return codeArr;
    }
    /// <summary>
    /// 添加兑换码
    /// </summary>
    public void AddExchangeCode(string code)
    {
        // Appends without checking for an equal code, so a repeated code is stored again.
        string[] codeArr = ConvertTool.StringToAnyTypeArray<string>(GetProperty("ExchangeCode").ToString(), '|');
        string[] resultArr = ConvertTool.AnyTypeArrayAddItem<string>(codeArr, code);
        SetProperty("ExchangeCode", ConvertTool.AnyTypeArrayToString<string>(resultArr, "|"));
    }
    #endregion

    #region 4.2 成就系统新增属性
    #region 每日成就
    public void SetIsCreatemeiRiAchivement(bool isCreate)
    {
        // Stored as 1 or 0, and the getter returns that int rather than a bool.
        SetProperty("Achievement","IsCreateMeiRiAchievement", isCreate ? 1 : 0);
    }

    public int GetIsCreatemeiRiAchivement()
    {
        return (int)GetProperty("Achievement", "IsCreateMeiRiAchievement");
    }
    // The day (yyyy-MM-dd) the daily list was made.
    public string GetMeiRiAchieveDate()
    {
        return (string)GetProperty("Achievement", "MeiRiAchieveDate");
    }
    public void SetMeiRiAchieveDate(string date)
    {
        SetProperty("Achievement", "MeiRiAchieveDate", date);
    }
    public void SetMeiRiAchievementIds(int[] ids)
    {
        // The daily ids, progress and collected lists all sit in the "Achievement" section, which
        // the two-level setters require to exist in live data.
        SetProperty("Achievement", "MeiRiAchieveId", ConvertTool.AnyTypeArrayToString<int>(ids, "|"));
    }
    public int[] GetMeiRiAchievementIds()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "MeiRiAchieveId").ToString(), '|');
    }
    public float[] GetMeiRiAchieveState()
    {
        // Progress values, one float each, '|'-joined.
        return ConvertTool.StringToAnyTypeArray<float>(GetProperty("Achievement", "MeiRiState").ToString(), '|');
    }
    public void SetMeiRiState(float[] state)
    {
        SetProperty("Achievement","MeiRiState", ConvertTool.AnyTypeArrayToString<float>(state, "|"));
    }
    public float GetMeiRiState(int index)
    {
        float[] stateArr = GetMeiRiAchieveState();
        // An out-of-range index logs and returns 0 instead of throwing.
        if (index < 0 || index >= stateArr.Length)
        {
            Debug.Log("Error Index !");
            return 0;
        }
        return stateArr[index];
    }
    public void SetMeiRiState(int index, float num)
    {
        float[] stateArr = GetMeiRiAchieveState();
        // An out-of-range index logs and changes nothing; otherwise one slot is replaced and the
        // whole list rewritten.
        if (index < 0 || index >= stateArr.Length)
        {
            Debug.Log("Error Index !");
            return;
        }
        stateArr[index] = num;
        SetMeiRiState(stateArr);
    }
    public int[] GetMeiRiAlreadyGet()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "MeiRiAlreadyGet").ToString(), '|');
    }
    public void AddMeiRiAlreadyGet(int id)
    {
        int[] stateArr = GetMeiRiAlreadyGet();
        // Appended without a duplicate check; SetMeiRiAlreadyGet then runs the completion check
        // and callback.
        int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(stateArr, id);
        SetMeiRiAlreadyGet(tempArr);
    }
    public void SetMeiRiAlreadyGet(int[] state)
    {
        if (state == null)
        {
            // Clearing returns early: no completion check and no AchievementChange callback.
            SetProperty("Achievement", "MeiRiAlreadyGet", string.Empty);
            return;
        }
        SetProperty("Achievement", "MeiRiAlreadyGet", ConvertTool.AnyTypeArrayToString<int>(state, "|"));

        // Completion is judged by count alone: 3 collected against 3 daily ids sets the all-finish
        // state to 1. A shorter list never resets it to 0.
        int totalNum = GetMeiRiAchievementIds().Length;
        //设置全部完成状态
        if (state.Length == totalNum)
        {
            //全部完成
            SetMeiRiAllFinishAwardState(1);
        }
        //成就发生改变后的回调
        AchievementCheckManage.AchievementChange(state.Length);
    }
    public int[] GetMeiRiAllFinishAwardType()
    {
        // The reward type and reward count lists for finishing the daily set are separate
        // '|'-joined keys.
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "MeiRiAllFinishAwardType").ToString(), '|');
    }
    public void SetMeiRiAllFinishAwardType(int[] type)
    {
        SetProperty("Achievement", "MeiRiAllFinishAwardType", ConvertTool.AnyTypeArrayToString<int>(type,"|"));
    }
    public int[] GetMeiRiAllFinishAwardNum()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "MeiRiAllFinishAwardNum").ToString(), '|');
    }
    public void SetMeiRiAllFinishAwardNum(int[] num)
    {
        SetProperty("Achievement", "MeiRiAllFinishAwardNum", ConvertTool.AnyTypeArrayToString<int>(num, "|"));
    }
    //是否全部完成每日成即，即是否已经创建了累积的成就
    public int GetMeiRiAllFinishAwardState()
    {
        // Unboxed int; SetMeiRiAlreadyGet sets it to 1 when the collected count matches.
        return (int)GetProperty("Achievement","MeiRiAllFinishAwardState");
    }
    public void SetMeiRiAllFinishAwardState(int state)
    {
        SetProperty("Achievement","MeiRiAllFinishAwardState", state);
    }
    public int GetMeiRiAllFinishAwardAlreadyGet()
    {
        return (int)GetProperty("Achievement", "MeiRiAllFinishAwardAlreadyGet");
    }
    public void SetMeiRiAllFinishAwardAlreadyGet(int already)
    {
        SetProperty("Achievement", "MeiRiAllFinishAwardAlreadyGet", already);
    }
    #endregion
    #region 累积成就

    /// <summary>
    /// 获取当前的累积成就类型(只有一个一个)
    /// </summary>
    /// <returns></returns>
    public int GetCurTotalAchieveType()
    {
        // This int is cast to AchievementCheckType in SetCurTotalAllFinishAwardAlreayGet.
        return (int)GetProperty("Achievement", "CurTotalAchieveType");
    }
    public void SetCurTotalAchieveType(int state)
    {
        SetProperty("Achievement", "CurTotalAchieveType", state);
    }
    public void SetTotalAchievementIds(int[] ids)
    {
        // The stored key is "CurTotalAchieveStateIds".
        SetProperty("Achievement", "CurTotalAchieveStateIds", ConvertTool.AnyTypeArrayToString<int>(ids, "|"));
    }
    public int[] GetTotalAchievementIds()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "CurTotalAchieveStateIds").ToString(), '|');
    }
    public float[] GetCurTotalAchievementState()
    {
        return ConvertTool.StringToAnyTypeArray<float>(GetProperty("Achievement", "CurTotalAchievementState").ToString(), '|');
    }
    public void SetCurTotalAchievementState(float[] state)
    {
        if (state == null)
        {
            // Null stores an empty string; SetCurTotalAllFinishAwardAlreayGet uses this to clear
            // progress before a new set is created.
            SetProperty("Achievement", "CurTotalAchievementState", string.Empty);
            return;
        }
        SetProperty("Achievement", "CurTotalAchievementState", ConvertTool.AnyTypeArrayToString<float>(state, "|"));
    }
    public float GetCurTotalAchievementState(int checkTypeIndex)
    {
        float[] stateArr = GetCurTotalAchievementState();
        int index = checkTypeIndex;//因为排除了每日成就
        // Same bounds rule as the daily version: an out-of-range index logs and returns 0.
        if (index < 0 || index >= stateArr.Length)
        {
            Debug.Log("Error Index !");
            return 0;
        }
        return stateArr[index];
    }
    public void SetCurTotalAchievementState(int checkTypeIndex, float num)
    {
        float[] stateArr = GetCurTotalAchievementState();
        int index = checkTypeIndex;//因为排除了每日成就
        // An out-of-range index logs and changes nothing.
        if (index < 0 || index >= stateArr.Length)
        {
            Debug.Log("Error Index !");
            return;
        }
        stateArr[index] = num;
        SetCurTotalAchievementState(stateArr);
    }
    public int[] GetTotalAlreadyGet()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "CurTotalStateAlreadyGet").ToString(), '|');
    }
    public void SetTotalAlreadyGet(int[] state)
    {
        if (state == null)
        {
            SetProperty("Achievement", "CurTotalStateAlreadyGet", string.Empty);
            return;
        }
        SetProperty("Achievement", "CurTotalStateAlreadyGet", ConvertTool.AnyTypeArrayToString<int>(state, "|"));

        // Same count-based completion as the daily list: an equal length sets
        // CurTotalAllFinishState to 1, then the callback gets the collected count.
        int totalNum = GetTotalAchievementIds().Length;
        //设置全部完成状态
        if (state.Length == totalNum)
        {
            //全部完成
            SetCurTotalAllFinishState(1);
        }

        //成就发生改变后的回调
        AchievementCheckManage.AchievementChange(state.Length);
    }

    /// <summary>
    /// 设置已经领取的大人称号成就(因为大人称号成就完成后不会移除)
    /// </summary>
    public void SetTotalAlreadyGetNoRemove(int[] state)
    {
        // This is a separate key from "CurTotalStateAlreadyGet", so rewriting that list leaves
        // this one intact.
        if (state == null)
        {
            SetProperty("Achievement", "TotalAlreadyGetNoRemove", string.Empty);
            return;
        }
        SetProperty("Achievement", "TotalAlreadyGetNoRemove", ConvertTool.AnyTypeArrayToString<int>(state, "|"));
    }

    public int[] GetTotalAlreadyGetNoRemove()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "TotalAlreadyGetNoRemove").ToString(), '|');
    }
    public void AddTotalAlreadyGet(int id)
    {
        // Appends, then routes through SetTotalAlreadyGet for the completion check and callback.
        int[] stateArr = GetTotalAlreadyGet();
        int[] tempArr = ConvertTool.AnyTypeArrayAddItem<int>(stateArr, id);
        SetTotalAlreadyGet(tempArr);
    }
    public void SetCurTotalAllFinishState(int state)
    {
        SetProperty("Achievement", "CurTotalAllFinishState", state);
    }
    public int GetCurTotalAllFinishState()
    {
        // Set to 1 by SetTotalAlreadyGet when the collected count matches the current id count.
        return (int)GetProperty("Achievement", "CurTotalAllFinishState");
    }
    public void SetCurTotalAllFinishAwardAlreayGet(int state)
    {
        // The flag is stored first, whatever its value; only 1 triggers the switch below.
        SetProperty("Achievement", "CurTotalAllFinishAwardAlreayGet", state);
        if (state == 1)
        {
            //全部完成当前累积成就   (切换到下一个累计成就)
            int curTotalAchieveType = GetCurTotalAchieveType();
            // For any type other than TotalDaRen, progress is cleared and the achievement
            // manager's instance is asked to create from the current type. With TotalDaRen the
            // flag stays 1 and progress is kept.
            AchievementCheckType type = (AchievementCheckType)curTotalAchieveType;

            if (type == AchievementCheckType.TotalDaRen)
            {
                //不应该再切换了，已经完成了大人称号
                return;
            }
            //当前没有全部完成称号了
            SetCurTotalAchievementState(null);
            //刷新成就进度系统当前的累积成就类型
            MonoSingletonBase<AchievementCheckManage>.Instance.CreateTotalAchievement(type);
        }
    }
    public int GetCurTotalAllFinishAwardAlreayGet()
    {
        // Written before the switch, so it reads 1 even when the type was TotalDaRen.
        return (int)GetProperty("Achievement", "CurTotalAllFinishAwardAlreayGet");
    }

    public int[] GetTotalAllFinishAwardNum()
    {
        // Reward counts and types for finishing the current set, each a '|'-joined int list.
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "TotalAllFinishAwardNum").ToString(), '|');
    }
    public void SetTotalAllFinishAwardNum(int[] num)
    {
        SetProperty("Achievement","TotalAllFinishAwardNum", ConvertTool.AnyTypeArrayToString<int>(num, "|"));
    }
    public int[] GetTotalAllFinishAwardType()
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("Achievement", "TotalAllFinishAwardType").ToString(), '|');
    }
    public void SetTotalAllFinishAwardType(int[] type)
    {
        SetProperty("Achievement","TotalAllFinishAwardType", ConvertTool.AnyTypeArrayToString<int>(type, "|"));
    }
    #endregion
    #endregion

    #region 回复体力计时器
    #region 5.8体力恢复时间戳

    public void SetStrengthRecoverLT(long time)
    {
        // Stored as decimal text and read back with long.Parse over ToString, so a numeric default
        // also parses.
        SetProperty("StrengthRecoverLT", time + string.Empty);
    }

    public long GetStrengthRecoverLT()
    {
        return long.Parse(GetProperty("StrengthRecoverLT").ToString());
    }
    #endregion 
	#endregion

    #region 是否是关卡1,2的第一星
    /// <summary>
    /// 设置是否是第一关第一颗星
    /// </summary>
    /// <param name="flag"></param>
    public void SetFirstOneStar(bool flag)
    {
        // bool + string gives "True" or "False"; Boolean.Parse in the getter accepts either case.
        SetProperty("FirstOneStar", flag + string.Empty);
    }

    public bool GetFirstOneStar()
    {
        return Boolean.Parse(GetProperty("FirstOneStar").ToString());
    }
    /// <summary>
    /// 设置是否是第二关第一颗星
    /// </summary>
    /// <param name="flag"></param>
    public void SetFirstTwoStar(bool flag)
    {
        // Stored the same text way as FirstOneStar, under "FirstTwoStar".
        SetProperty("FirstTwoStar", flag + string.Empty);
    }

    public bool GetFirstTwoStar()
    {
        return Boolean.Parse(GetProperty("FirstTwoStar").ToString());
    }
    #endregion
}
