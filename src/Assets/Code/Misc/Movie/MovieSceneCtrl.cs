/*
 * Plays a scripted cutscene built from spreadsheet rows. Start reads the current copy's map and
 * scene JSON to build the map and work out cell sizes, then starts music, loads the NpcMove prefab
 * and fades the overlay away. When the fade's callback fires, it looks up a movie for trigger type
 * 1 and the scene ID, collects that movie's chain of rows through Next links, and starts DoPlay.
 * DoPlay handles each row by its event type and waits on mStepPlayTime, which Update counts down
 * while it also moves any camera pan. The next scene loads when the rows end, or at once when F6
 * or the UI stop button calls StopMovie.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 过场动画控制器
/// </summary>
/// 
public class MovieSceneCtrl : MonoBehaviour 
{
    /// <summary>
    /// Name of the scene JSON under Data/Scenes, taken from the UseCopy column in InitData and used
    /// by InitSceneCell.
    /// </summary>
    private string mSceneConfigName;
    /// <summary>
    /// Map prefab path below Assets/Resources, without the .prefab extension, taken from the
    /// CopyMap column.
    /// </summary>
    private string mMapName;

    /// <summary>
    /// Bounds of the NearMap object; InitSceneCell divides its extents into grid cells.
    /// </summary>
    private MoveArea_bw _MoveArea = null;

    /// <summary>
    /// World size of one grid cell: the move-area width divided by ColumnNum, and the height
    /// divided by LineNum. Both are computed in InitSceneCell and passed back in through Play.
    /// </summary>
    private float mCellWidth = 0.0f;
    private float mCellHeight = 0.0f;

    /// <summary>
    /// Rows of the current movie in play order, filled by GetAllMovie and walked by DoPlay.
    /// </summary>
    private List<ExlRow_bw> mMovieSheets = null;
    /// <summary>
    /// Seconds left on the current DoPlay step. Each event sets it, Update lowers it every frame,
    /// and the coroutine yields until it drops to zero or below.
    /// </summary>
    private float mStepPlayTime = 0.0f;

    /// <summary>
    /// When this panel is not assigned, dialog rows pass without showing anything and without
    /// waiting.
    /// </summary>
    public UIDialogPanel_bw uIDialogPanel = null;

    private GameObject mCamera2D = null;

    /// <summary>
    /// Unit vector from the camera toward mTarget. Update moves the camera along it at mCameraSpeed
    /// units per second until it passes the target.
    /// </summary>
    private Vector3 mDirection;

    private Vector3 mTarget;

    private bool mCameraMove = false;

    private float mCameraSpeed = 0.0f;

    private MusicChoose_bw backMusic = null;

    public MovieScreenCtrl mMovieScreenOpenOrClose = null;

    /// <summary>
    /// Loaded once in Start, so every cargo row can instantiate it without another bundle load.
    /// </summary>
    private UnityEngine.Object NpcMoveObj = null;

    /// <summary>
    /// Looping effect objects and cargo models created during the movie; this class only adds to
    /// the list.
    /// </summary>
    private List<GameObject> effectList = new List<GameObject>();

    /// <summary>
    /// Set in Start so UIMovieSceneCtrl can reach the running controller to stop the movie.
    /// </summary>
    public static MovieSceneCtrl m_Intance = null;
	// Use this for initialization
	void Start () 
    {
        m_Intance = this;

        // Order matters. InitData supplies mMapName and mSceneConfigName, and InitMap must find
        // the NearMap move area before InitSceneCell can divide its extents into cells.
        InitData();
        InitMap(mMapName);
        InitSceneCell(mSceneConfigName);

        backMusic = GameObject.Find("BackMusicSelect").GetComponent<MusicChoose_bw>();
        
        LoadBackMusic();

        NpcMoveObj = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/PrefabN/Movie/NpcMove", String.Empty, true, typeof(UnityEngine.Object), true) as GameObject;

        if(mMovieScreenOpenOrClose != null)
        {
            // The movie starts only from MovieScreenFadeOutCallback, which MovieScreenCtrl fires
            // after its delay. With no screen controller assigned, Play is never reached from
            // here.
            mMovieScreenOpenOrClose.MovieScreenPlay(MovieScreenCtrl.MovieScreenPlayType.FadeOut, MovieScreenFadeOutCallback);
        }
	}
	
	void OnDestroy()
	{
		if (backMusic != null)
		{
			backMusic.Stop();
		}
	}
	
	private void LoadBackMusic()
	{
        AudioClip clip = Global.Instance.BundleManagerN.LoadMusic("Music/back/zhandou1");
		backMusic.Play(clip,true);
	}
	
    private void MovieScreenFadeOutCallback()
    {
        // Trigger type 1, with the current copy ID as the parameter, selects the row in the
        // MovieStart table; the cell sizes from InitSceneCell are passed straight back in.
        Play(1, Game.CurSceneAttrInfo.ID, mCellWidth, mCellHeight);
    }

	// Update is called once per frame
	void Update () 
    {
        // This counts down even while no step is waiting, because DoPlay overwrites the value
        // before every wait.
        if (mStepPlayTime > 0)
        {
            mStepPlayTime -= Time.deltaTime;
        }

        if (mCameraMove)
        {
            mCamera2D.transform.Translate(mDirection * Time.deltaTime * mCameraSpeed);

            // The target shares the camera's y and z, so only the x distance counts.
            Vector3 t = mTarget - mCamera2D.transform.position;

            t.Normalize();

            // Once the camera passes mTarget, the normalized vector to it points against
            // mDirection and the dot product turns negative. For example, moving (1,0,0) from x 0
            // toward 500, at x 510 the vector is (-1,0,0) and the dot product is -1.
            if (Vector3.Dot(t, mDirection) < 0)
            {
                mCameraMove = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.F6))
        {
            StopMovie();
        }
	}

    public void StopMovie()
    {
        // A string StopCoroutine stops only coroutines started by the same string name, which is
        // how Play starts DoPlay. The closing fade is then skipped and the next scene loads
        // straight away.
        StopCoroutine("DoPlay");

        MovieScreenFadeInCallback();
    }

    void InitData()
    {
        // A copy ID of zero or below leaves both names null; InitMap then loads no map.
        int copyId = Game.CurSceneAttrInfo.ID;
        if (copyId > 0)
        {
            if (ExlDataMgr.GameCopy != null)
            {
                ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(copyId);
                if (row != null)
                {
                    if (row.GetRowField(ExlField_GameCopy.CopyMap) != null)
                        mMapName = row.GetRowField(ExlField_GameCopy.CopyMap).ToString();
                }

                if (row != null)
                {
                    if (row.GetRowField(ExlField_GameCopy.UseCopy) != null)
                        mSceneConfigName = row.GetRowField(ExlField_GameCopy.UseCopy).ToString();
                }
            }
        }
    }

    void InitMap(string mapName)
    {
        if (!String.IsNullOrEmpty(mapName))
        {
            // For example, the map name Maps/m1 gives Assets/Resources/Maps/m1.prefab. It is
            // loaded, handed to GameMapMgr_bw, and then passed to DestroyBundle by the same path.
            string bundlePath = "Assets/Resources/" + mapName + ".prefab";
            GameObject map = Global.Instance.BundleManagerN.LoadBundleResource(bundlePath, String.Empty, true, typeof(UnityEngine.Object), false) as GameObject;

            GameMapMgr_bw.LoadMap(String.Empty, map);

            Global.Instance.BundleManagerN.DestroyBundle(bundlePath, false);
        }

        // The move area is looked up by name whether or not a map was loaded. If NearMap is
        // absent, _MoveArea stays null and both cell sizes stay 0.
        GameObject moveAreaObj = GameObject.Find("NearMap");

        if (moveAreaObj != null)
        {
            _MoveArea = moveAreaObj.GetComponent<MoveArea_bw>();
        }
    }

    void InitSceneCell(string sceneConfigName)
    {
        Debug.Log(sceneConfigName);

        String data = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + sceneConfigName).ToString();

        if (data != null)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(data);

            data = Encoding.UTF8.GetString(utf8);

            JSONObject jsonSceneConfig = JSONConvert.DeserializeObject(data);

            if (jsonSceneConfig != null)
            {
                // Only the first entry of CopyStructure supplies the grid dimensions.
                JSONArray jsonCopyStructure = JSONConvert.DeserializeArray(jsonSceneConfig["CopyStructure"].ToString());

                JSONObject jsonTileInfo = jsonCopyStructure[0] as JSONObject;

                if (jsonTileInfo != null)
                {
                    if (jsonTileInfo.ContainsKey("ColumnNum"))
                    {
                        if (_MoveArea != null)
                        {
                            // For example, LeftMax 0, RightMax 1200 and ColumnNum 12 give a cell
                            // width of 100.
                            mCellWidth = (_MoveArea.RightMax - _MoveArea.LeftMax) / Convert.ToInt32(jsonTileInfo["ColumnNum"]);
                        }
                    }

                    if (jsonTileInfo.ContainsKey("LineNum") && _MoveArea != null)
                    {
                        mCellHeight = (_MoveArea.TopMax - _MoveArea.BottomMax) / Convert.ToInt32(jsonTileInfo["LineNum"]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cell sizes from the caller replace those from InitSceneCell. A new row list is built, so a
    /// repeated Play does not append to the previous movie.
    /// </summary>
    public void Play(int triggerType , int triggerTypeParam, float cellWidth, float cellHeight)
    {
        mCellWidth = cellWidth;
        mCellHeight = cellHeight;

        // -1 means no MovieStart row matches or the required quest is not held, and then nothing
        // plays.
        int movieID = GetMovieID(triggerType, triggerTypeParam);

        if (movieID != -1)
        {
            mMovieSheets = new List<ExlRow_bw>();

            GetAllMovie(movieID , mMovieSheets);

            if (mMovieSheets != null)
            {
                if (mMovieSheets.Count > 0)
                {
                     StartCoroutine("DoPlay");
                }
            }
        }
    }

    /// <summary>
    /// Reads semicolon-separated profession:id pairs and returns the id for the player's
    /// profession. For example, "1:101;2:102" returns 102 for profession 2 and -1 for profession 3.
    /// Each entry must have integers on both sides of a colon.
    /// </summary>
    int ParseOccupationStr(string s)
    {
        int id = -1;

        string[] arrStr = s.Split(';');

        if (arrStr != null)
        {
            foreach (string str in arrStr)
            {
                string[] itemStr = str.Split(':');

                int professionId = int.Parse(itemStr[0]);

                if (Game.ClientRoleInfo.profession == professionId)
                {
                    id = int.Parse(itemStr[1]);

                    break;
                }
            }
        }

        return id;
    }

    /// <summary>
    /// Rows run strictly in order. Each branch sets mStepPlayTime and yields once per frame until
    /// Update has counted it down, so a step finishes before the next row starts. When a profession
    /// lookup finds nothing, the loop breaks and goes straight to the ending. An unrecognised Event
    /// value is skipped without any wait.
    /// </summary>
    IEnumerator DoPlay()
    {
        foreach (ExlRow_bw line in mMovieSheets)
        {
            // Event selects the step: 1 plays an effect, 2 shows a dialog, 3 sends a cargo model
            // walking, 4 pans the camera, and 5 plays an effect chosen by profession.
            int Event = (int)line.GetRowField(ExlField_Movie.Event);

            if (Event == 1)
            {
                int effect = int.Parse(line.GetRowField(ExlField_Movie.Event_1).ToString());

                // Event_1 is a SpecialEffects row id; that row's Name gives the asset path of the
                // clip loaded from the bundle.
                ExlRow_bw effectLine = ExlDataMgr.SpecialEffects.GetRowByIndex(effect);

                SpriteAnimationClip effectClip = null;

                if (effectLine != null)
                {
                    if (effectLine.GetRowField(ExlField_SpecialEffects.Name) != null)
                    {
                        string effectName = effectLine.GetRowField(ExlField_SpecialEffects.Name).ToString();

                        effectClip = Global.Instance.BundleManagerN.LoadBundleResource(BundleDownLoadControl.GetDownLoadAssetPath(effectName), String.Empty, true, typeof(GameObject), false) as SpriteAnimationClip;
                    }
                }

                if (effectClip != null)
                {
                    // An Event_3 of 1 makes the step last for the seconds in Event_6; any other
                    // value waits for the clip's own length.
                    int event3 = int.Parse(line.GetRowField(ExlField_Movie.Event_3).ToString());

                    if (event3 == 1)
                    {
                        mStepPlayTime = float.Parse(line.GetRowField(ExlField_Movie.Event_6).ToString());
                    }
                    else
                    {
                        mStepPlayTime = effectClip.length;
                    }

                    // Event_2 is the play model. 1 loops the clip and keeps the object in
                    // effectList, 2 plays it once, and 3 stops the animation when the step time
                    // ends. Other values leave the clip's wrap mode unchanged.
                    int playModel = int.Parse(line.GetRowField(ExlField_Movie.Event_2).ToString());

                    if (playModel == 1)
                    {
                        effectClip.wrapMode = WrapMode.Loop;
                    }
                    else if (playModel == 2)
                    {
                        effectClip.wrapMode = WrapMode.Once;
                    }

                    string poStr = line.GetRowField(ExlField_Movie.Event_5).ToString();

                    // Event_5 holds "x,y". Any text without exactly one comma places the effect at
                    // (-1,-1).
                    string[] poStrs = poStr.Split(',');

                    int x = -1;
                    int y = -1;

                    if (poStrs.Length == 2)
                    {
                        x = int.Parse(poStrs[0]);
                        y = int.Parse(poStrs[1]);
                    }

                    Vector3 v = new Vector3(x, y, 0);

                    UnityEngine.Object o = Resources.Load("PrefabN/Movie/MoviePlay");

                    GameObject moviePlay = Instantiate(o, Vector3.zero, Quaternion.identity) as GameObject;

                    int event4 = int.Parse(line.GetRowField(ExlField_Movie.Event_4).ToString());

                    // An Event_4 of 1 mirrors the effect horizontally by setting the x scale to
                    // -1.
                    if (event4 == 1)
                    {
                        Vector3 scale = new Vector3(-1, moviePlay.transform.localScale.y, moviePlay.transform.localScale.z);
                        moviePlay.transform.localScale = scale;
                    }

                    moviePlay.transform.position = v;

                    SpriteAnimation spa = moviePlay.GetComponent<SpriteAnimation>();

                    spa.AddClip(effectClip);

                    spa.Play(effectClip.name);

                    if (playModel == 1)
                    {
                        effectList.Add(moviePlay);
                    }

                    // Frame-by-frame wait: Update lowers mStepPlayTime, so this lasts about the
                    // step's seconds. The later branches use the same loop.
                    while (true)
                    {
                        if(mStepPlayTime > 0)
                        {
                            yield return 0;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The play model 3 case cuts the animation off at the end of the step, even if
                    // the clip is still running.
                    if (playModel == 3)
                    {
                        if (spa.isPlaying)
                        {
                            spa.Stop();
                        }
                    }

                }
            }
            else if (Event == 2)
            {
                int dialogID = -1;

                string eventStr = line.GetRowField(ExlField_Movie.Event_1).ToString();

                // "-1" in Event_1 means the dialog depends on profession, and Event_5 holds the
                // profession:id pairs.
                if (eventStr == "-1")
                {
                    eventStr = line.GetRowField(ExlField_Movie.Event_5).ToString();

                    dialogID = ParseOccupationStr(eventStr);
                }
                else
                {
                    dialogID = int.Parse(eventStr);
                }

                // With no dialog for this profession, the whole movie ends early, not just this
                // row.
                if (dialogID == -1)
                {
                    break;
                }

                if (uIDialogPanel != null)
                {
                    if (!uIDialogPanel.gameObject.active)
                    {
                        uIDialogPanel.gameObject.active = true;
                    }

                    // Event_6 is both the display time passed to the panel and the length of this
                    // step; Event_2 is passed as the play time.
                    float disTime = float.Parse(line.GetRowField(ExlField_Movie.Event_6).ToString());

                    float playTime = float.Parse(line.GetRowField(ExlField_Movie.Event_2).ToString());

                    uIDialogPanel.DisplayMovieDialog(dialogID, playTime, disTime);

                    mStepPlayTime = disTime;

                    while (true)
                    {
                        if (mStepPlayTime > 0)
                        {
                            yield return 0;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else if (Event == 3)
            {
                // Event_1 is a Cargo row id; CreateModelCross builds nothing for ids of 0 or
                // below.
                int crossID = int.Parse(line.GetRowField(ExlField_Movie.Event_1).ToString());

                if (crossID >= 0)
                {
                    ExlRow_bw crossLine = ExlDataMgr.Cargo.GetRowByIndex(crossID);

                    if (crossLine != null)
                    {
                        int modelID = -1;

                        string model = crossLine.GetRowField(ExlField_Cargo.CartoonModel).ToString();

                        if (!String.IsNullOrEmpty(model))
                        {
                            if (model != "0")
                            {
                                modelID = int.Parse(model);
                            }
                        }

                        GoodsPojo_bw modelCross = CreateModelCross(crossID);

                        if (modelCross != null)
                        {
                            string poStr = line.GetRowField(ExlField_Movie.Event_5).ToString();

                            string[] poStrs = poStr.Split(',');

                            int x = -1;
                            int y = -1;

                            if (poStrs.Length == 2)
                            {
                                x = int.Parse(poStrs[0]);
                                y = int.Parse(poStrs[1]);
                            }

                            Vector3 v = new Vector3(x, y, 0);

                            modelCross.GObj.transform.position = v;

                            int dir = int.Parse(line.GetRowField(ExlField_Movie.Event_2).ToString());

                            Vector3 dirV = Vector3.zero;

                            Vector3 p = new Vector3();

                            System.Random rnd = new System.Random();

                            // Next's upper bound is exclusive, so the destination y is a whole
                            // number from 0 to 400. The destination x is 1200 for direction 2,
                            // -100 for direction 1, and 0 for any other value.
                            int ranNum = rnd.Next(0, 401);  

                            p.y = ranNum;

                            if (dir == 2)
                            {
                                p.x = 1200;
                            }
                            else if (dir == 1)
                            {
                                p.x = -100;
                            }

                            ActionMgr_bw actionCtrl = modelCross.GObj.GetComponent<ActionMgr_bw>();

                            actionCtrl._destoryWhenArrtive = true;

                            actionCtrl._ifRangeCheck = false;                            

                            MoveMgr_bw moveCtrl = modelCross.GObj.GetComponent<MoveMgr_bw>();

                            moveCtrl.Working = true;

                            moveCtrl.AddMovePo_bw(1);

                            moveCtrl.BeginMove_bw(1, p, dirV, null);

                            // The step waits the Event_6 seconds, whether or not the model has
                            // arrived; the model is added to effectList only after that wait.
                            mStepPlayTime = float.Parse(line.GetRowField(ExlField_Movie.Event_6).ToString());
                            
                            while (true)
                            {
                                if (mStepPlayTime > 0)
                                {
                                    yield return 0;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            effectList.Add(modelCross.GObj);
                        }
                    }
                }
            }
            else if (Event == 4)
            {
                // Camera pan. Event_1 is an optional start "x,y" ("-1" keeps the current
                // position), Event_2 is the target, Event_3 is the speed in units per second and
                // Event_6 is the step time. Only the x values are used; the camera keeps its y and
                // z.
                mCamera2D = GameObject.Find("Camera2D");

                if (mCamera2D != null)
                {
                    string poStr = line.GetRowField(ExlField_Movie.Event_1).ToString();

                    if (poStr != "-1")
                    {
                        string[] poStrs = poStr.Split(',');

                        int x = -1;

                        int y = -1;

                        if (poStrs.Length == 2)
                        {
                            x = int.Parse(poStrs[0]);
                            y = int.Parse(poStrs[1]);
                        }

                        Vector3 v = new Vector3(x, mCamera2D.transform.position.y, mCamera2D.transform.position.z);

                        mCamera2D.transform.position = v;
                    }

                    string toStr = line.GetRowField(ExlField_Movie.Event_2).ToString();

                    string[] toStrs = toStr.Split(',');

                    int tx = -1;

                    int ty = -1;

                    if (toStrs.Length == 2)
                    {
                        tx = int.Parse(toStrs[0]);

                        ty = int.Parse(toStrs[1]);
                    }

                    Vector3 target = new Vector3(tx, mCamera2D.transform.position.y, mCamera2D.transform.position.z);

                    mTarget = target;
                    
                    // The direction is taken from the possibly moved camera. A start of 0 and a
                    // target of 800 give (1,0,0). If start and target match, the direction is zero
                    // and the camera does not move.
                    mDirection = target - mCamera2D.transform.position;

                    mDirection.Normalize();

                    mCameraSpeed = float.Parse(line.GetRowField(ExlField_Movie.Event_3).ToString());

                    mCameraMove = true;

                    // The step waits on Event_6, not on the camera reaching the target. The pan
                    // keeps running in Update after the step ends, until it passes the target.
                    mStepPlayTime = float.Parse(line.GetRowField(ExlField_Movie.Event_6).ToString());

                    while (true)
                    {
                        if (mStepPlayTime > 0)
                        {
                            yield return 0;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else if (Event == 5)
            {

                // Event_1 holds the profession:id pairs directly; a profession with no match ends
                // the movie.
                string eventStr = line.GetRowField(ExlField_Movie.Event_1).ToString();

                int effectBack = ParseOccupationStr(eventStr);

                if (effectBack == -1)
                {
                    break;
                }

                ExlRow_bw effectBackLine = ExlDataMgr.SpecialEffects.GetRowByIndex(effectBack);

                SpriteAnimationClip effectBackClip = null;

                if (effectBackLine != null)
                {
                    if (effectBackLine.GetRowField(ExlField_SpecialEffects.Name) != null)
                    {
                        string effectBackName = effectBackLine.GetRowField(ExlField_SpecialEffects.Name).ToString();

                        effectBackClip = Global.Instance.BundleManagerN.LoadBundleResource(BundleDownLoadControl.GetDownLoadAssetPath(effectBackName), String.Empty, true, typeof(GameObject), false) as SpriteAnimationClip;

                        Debug.Log("00000000000000000000000000000:" + (effectBackClip == null) + "##:" + BundleDownLoadControl.GetDownLoadAssetPath(effectBackName));

                        RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(BundleDownLoadControl.GetDownLoadAssetPath(effectBackName), effectBackClip);

                    }
                }

                if (effectBackClip != null)
                {
                    // From here the handling matches event 1: duration, play model, "x,y"
                    // position, mirroring, the wait and the stop for play model 3.
                    int event3 = int.Parse(line.GetRowField(ExlField_Movie.Event_3).ToString());

                    if (event3 == 1)
                    {
                        mStepPlayTime = float.Parse(line.GetRowField(ExlField_Movie.Event_6).ToString());
                    }
                    else
                    {
                        mStepPlayTime = effectBackClip.length;
                    }

                    int playModel = int.Parse(line.GetRowField(ExlField_Movie.Event_2).ToString());

                    if (playModel == 1)
                    {
                        effectBackClip.wrapMode = WrapMode.Loop;
                    }
                    else if (playModel == 2)
                    {
                        effectBackClip.wrapMode = WrapMode.Once;
                    }

                    string poStr = line.GetRowField(ExlField_Movie.Event_5).ToString();

                    string[] poStrs = poStr.Split(',');

                    int x = -1;
                    int y = -1;

                    if (poStrs.Length == 2)
                    {
                        x = int.Parse(poStrs[0]);
                        y = int.Parse(poStrs[1]);
                    }

                    Vector3 v = new Vector3(x, y, 0);

                    UnityEngine.Object o = Resources.Load("PrefabN/Movie/MoviePlay");

                    GameObject moviePlay = Instantiate(o, Vector3.zero, Quaternion.identity) as GameObject;

                    moviePlay.name = "Mtest";

                    int event4 = int.Parse(line.GetRowField(ExlField_Movie.Event_4).ToString());

                    if (event4 == 1)
                    {
                        Vector3 scale = new Vector3(-1, moviePlay.transform.localScale.y, moviePlay.transform.localScale.z);

                        moviePlay.transform.localScale = scale;
                    }

                    moviePlay.transform.position = v;

                    SpriteAnimation spa = moviePlay.GetComponent<SpriteAnimation>();

                    spa.AddClip(effectBackClip);

                    spa.Play(effectBackClip.name);

                    if (playModel == 1)
                    {
                        effectList.Add(moviePlay);
                    }

                    while (true)
                    {
                        if (mStepPlayTime > 0)
                        {
                            yield return 0;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (playModel == 3)
                    {
                        if (spa.isPlaying)
                        {
                            spa.Stop();
                        }
                    }
                }
            }
        }

        // Reached after the last row, or after a break for a profession with no match.
        Game._StopPlayMovie = true;

        Global.Instance.BundleManagerN.DestoryAllBundle(false);

        // Without a screen controller, this path never loads the next scene. With one, the fade
        // callback loads it once the overlay has become opaque.
        if (mMovieScreenOpenOrClose != null)
        {
            mMovieScreenOpenOrClose.MovieScreenPlay(MovieScreenCtrl.MovieScreenPlayType.FadeIn, MovieScreenFadeInCallback);
        }
    }

    void MovieScreenFadeInCallback()
    {
        Game._StopPlayMovie = true;

        // Shared exit for both the normal ending and StopMovie: loads Game.NextScene with the
        // current status.
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, Singleton<Game>.Instance.CurStatus);
    }

    /// <summary>
    /// Returns null for ids of 0 or below, a missing Cargo table or an unknown row. Otherwise it
    /// instantiates the NpcMove prefab loaded in Start at the origin, gives it the row's cartoon
    /// model and clothes, and registers the row ID with its move component.
    /// </summary>
    public GoodsPojo_bw CreateModelCross(int id)
    {
        if (id > 0)
        {
            if (ExlDataMgr.Cargo != null)
            {
                ExlRow_bw row = ExlDataMgr.Cargo.GetRowByIndex(id);

                if (row != null)
                {
                    GoodsPojo_bw pojo = new GoodsPojo_bw();

                    pojo.LoadConfig_bw(ExlDataMgr.Cargo, row);

                    if (pojo != null)
                    {
                        UnityEngine.Object resPrefab = NpcMoveObj;

                        GameObject obj = Instantiate(resPrefab, Vector3.zero, Quaternion.identity) as GameObject;

                        pojo.GObj = obj;

                        ActionMgr_bw actionCtrl = obj.GetComponent<ActionMgr_bw>();

                        if (actionCtrl != null)
                        {
                            actionCtrl.LoadCartoonTree_bw("CartoonTree/Cargo", pojo.CartoonModel, pojo.Clothes_1, String.Empty, pojo.Clothes_2, String.Empty, String.Empty, false);
                        }

                        MoveMgr_bw moveCtrl = obj.GetComponent<MoveMgr_bw>();

                        if (moveCtrl != null)
                        {
                            moveCtrl.AddMovePo_bw(pojo.ID);
                        }

                        return pojo;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Follows Next links recursively and appends each row in order. It stops when Next is -1 or an
    /// id has no row. For example, 10 with Next 11, and 11 with Next -1, yields rows 10 and 11.
    /// </summary>
    public static void GetAllMovie(int movieID, List<ExlRow_bw> mMovieSheets)
    {
        ExlRow_bw row = null;

        if (movieID != -1)
        {
            row = GetMovieByID(movieID);

            if (row != null)
            {
                mMovieSheets.Add(row);

                int next = (int)row.GetRowField(ExlField_Movie.Next);

                if (next != -1)
                {
                    GetAllMovie(next , mMovieSheets);
                }
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first row whose ID equals movieID, or null when none match.
    /// </summary>
    static ExlRow_bw GetMovieByID(int movieID)
    {
        foreach (ExlRow_bw line in ExlDataMgr.Movie.RowList)
        {
            if ((int)line.GetRowField(ExlField_Movie.ID) == movieID)
            {
                return line;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the Movie column of the first MovieStart row whose trigger type and parameter match
    /// and whose QuestID the player holds. Later matches are ignored, and -1 means none was found.
    /// </summary>
    public static int GetMovieID(int triggerType, int triggerTypeParam)
    {
        if (ExlDataMgr.MovieStart != null)
        {
            if (ExlDataMgr.MovieStart.RowList != null)
            {
                foreach (ExlRow_bw line in ExlDataMgr.MovieStart.RowList)
                {
                    if ((int)line.GetRowField(ExlField_MovieStart.TriggerType) == triggerType &&
                            (int)line.GetRowField(ExlField_MovieStart.TriggerTypeParam) == triggerTypeParam)
                   {
                       if (Game.QuestMgr.HaveQuest_bw((int)line.GetRowField(ExlField_MovieStart.QuestID)))
                       {
                           return (int)line.GetRowField(ExlField_MovieStart.Movie);
                       }
                   }
                }
            }
        }

        return -1;
    }
}
