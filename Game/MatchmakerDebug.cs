/*
 * Draws a debug panel for Unity's legacy UNET matchmaker. One button creates a four-player match
 * whose name carries the device name and a UTC timestamp, and another lists matches page by page.
 * Each request lives in a small record that its matchmaker callback fills in, and OnGUI redraws
 * these records on each GUI event, so pending requests show a running timer and finished ones
 * their result. Start must start the matchmaker on NetMan before either button can use
 * NetMan.matchMaker.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;


public class MatchmakerDebug : MonoBehaviour
{
    /// <summary>
    /// Tracks one page of a match listing. A resTime of zero means the page is still pending, so
    /// ToString shows the time waited so far. After the reply it shows the round trip, for example
    /// reqTime 3.0 and resTime 4.46 print (1.5), followed by the accepted count or the failure
    /// text.
    /// </summary>
    private class MatchPageRequest
    {
        public Coroutine coro;
        public float reqTime;
        public float resTime;
        public int pageIndex;
        public bool success;
        public string extendedInfo;
        public List<MatchInfoSnapshot> matchList;
        public List<MatchInfoSnapshot> matchListAccepted;

        public override string ToString()
        {
            string s = "[Page " + this.pageIndex + "]";
            if (this.resTime > 0)
            {
                float elapsed = this.resTime - this.reqTime;
                s += " (" + elapsed.ToString("0.0") + ")";
                if (this.success)
                {
                    s += "   " + matchListAccepted.Count + " acceptable matches";
                }
                else
                {
                    s += "   FAILED: " + this.extendedInfo;
                }
            }
            else
            {
                float elapsed = Time.time - this.reqTime;
                s += " (" + elapsed.ToString("0.0") + ")";
            }

            return s;
        }
    }

    /// <summary>
    /// Tracks the create request shown under the create button. Its elapsed time follows the same
    /// pending-or-finished rule, and its status is Ok or the server's extended info.
    /// </summary>
    private class MatchCreateRequest
    {
        public Coroutine coro;
        public float reqTime;
        public float resTime;
        public string matchName;
        public bool success;
        public string extendedInfo;
        public MatchInfo matchInfo;

        public override string ToString()
        {
            string s = "";

            float elapsed = (this.resTime > 0) ? this.resTime - this.reqTime : Time.time - this.reqTime;

            s += "[" + this.matchName + "]";
            s += "  (" + elapsed.ToString("0.0") + ")";
            s += "  " + (this.success ? "Ok" : this.extendedInfo);

            return s;
        }
    }


    public NetworkManager NetMan;
    /// <summary>
    /// Domain is passed to both matchmaker calls, so listing returns only matches created in the
    /// same domain.
    /// </summary>
    public int Domain = 0;
    public string MatchName = "MMDebug";
    public int MatchListedSecondsMax = 10;
    /// <summary>
    /// Sets how many results each list request asks for, and also decides when paging stops.
    /// </summary>
    public int PageSize = 10;
    public bool IgnorePrivate = true;

    public int CreateButtonX = 10;
    public int CreateButtonY = 10;
    public int CreateButtonSizeX = 200;
    public int CreateButtonSizeY = 40;

    public int RequestButtonX = 10;
    public int RequestButtonY = 55;
    public int RequestButtonSizeX = 200;
    public int RequestButtonSizeY = 40;

    public int MatchListOriginX = 10;
    public int MatchListOriginY = 150;
    public int MatchListItemSizeX = 200;
    public int MatchListItemSizeY = 40;
    public int MatchListItemPaddingY = 5;

    public GUIStyle ButtonStyle;
    public GUIStyle ListItemStyle;

    public UnityEngine.UI.Text LogText;
    private List<MatchInfoSnapshot> m_matches;
    /// <summary>
    /// Page records keyed by the coroutine that ListMatches returned; the key stays even after the
    /// callback clears the record's coro.
    /// </summary>
    private Dictionary<Coroutine, MatchPageRequest> m_matchPageRequests;
    private MatchCreateRequest m_createMatchReq;


    // Use this for initialization
    private void Start()
    {
        // The inspector value is replaced here by QuickplayMatchMaker.MatchName, which then
        // prefixes every created match name.
        MatchName = QuickplayMatchMaker.MatchName;

        if (this.LogText)
        {
            this.LogText.text = "";
        }

        NetMan.StartMatchMaker();

    }


    // Update is called once per frame
    private void Update()
    {
        if (LogText == null)
            return;
    }


    /// <summary>
    /// Rows run down from MatchListOrigin: each page label, then its accepted matches indented by
    /// 30, each MatchListItemSizeY tall, with padding after each page. With origin 150, height 40
    /// and padding 5, a page with two matches fills 150, 190 and 230, and the next page starts at
    /// 275.
    /// </summary>
    private void OnGUI()
    {
        if (GUI.Button(new Rect(CreateButtonX, CreateButtonY, CreateButtonSizeX, CreateButtonSizeY), "Create Match",
            ButtonStyle))
        {
            CreateMatch();
        }

        if (m_createMatchReq != null)
        {
            GUI.Label(
                new Rect(CreateButtonX, CreateButtonY + CreateButtonSizeY + 5, CreateButtonSizeX, CreateButtonSizeY),
                m_createMatchReq.ToString(), ListItemStyle);
        }

        if (GUI.Button(new Rect(RequestButtonX, RequestButtonY, RequestButtonSizeX, RequestButtonSizeY), "List Matches",
           ButtonStyle))
        {
            RequestMatchList();
        }

        if (m_matchPageRequests != null)
        {
            int x = MatchListOriginX;
            int y = MatchListOriginY;
            foreach (var kvPair in m_matchPageRequests)
            {
                MatchPageRequest req = kvPair.Value;

                GUI.Label(new Rect(x, y, MatchListItemSizeX, MatchListItemSizeY), req.ToString(), ListItemStyle);

                y += MatchListItemSizeY;

                if (req.matchListAccepted != null)
                {
                    foreach (MatchInfoSnapshot minfo in req.matchListAccepted)
                    {
                        string count = " " + minfo.currentSize;

                        string elapsedText = "";
                        // For matches made by this panel, the text after UTC: is the timestamp
                        // that CreateMatch appended, so the shown age is seconds since creation.
                        int index = minfo.name.IndexOf("UTC:");
                        DateTime dt;
                        // A timestamp it cannot read, such as another client's in its own locale,
                        // shows no age.
                        if (index != -1 && ParseUTC(minfo.name.Substring(index + 4), out dt))
                        {
                            double elapsed = (DateTime.UtcNow - dt).TotalSeconds;

                            elapsedText = "  (" + elapsed.ToString("0.0") + ")";
                        }

                        GUI.Label(new Rect(x + 30, y, MatchListItemSizeX, MatchListItemSizeY), minfo.name + count + elapsedText,ListItemStyle);
                        y += MatchListItemSizeY;
                    }
                }

                y += MatchListItemPaddingY;
            }
        }
    }



    string FormatUTCNow
    {
        get
        {
            // The default ToString output must stay readable by DateTime.TryParse in ParseUTC.
            return DateTime.UtcNow.ToString();
        }
    }

    /// <summary>
    /// TryParse uses the current culture and returns false instead of throwing on text it cannot
    /// read.
    /// </summary>
    bool ParseUTC(string utc, out DateTime dt)
    {
        return System.DateTime.TryParse(utc, out dt);
    }


    void CreateMatch()
    {
        MatchCreateRequest req = new MatchCreateRequest();
        req.reqTime = Time.time;

        // The name is MatchName, a line break and tab, the device name, then UTC: and the time, so
        // the label draws over several lines and OnGUI can find UTC: to read the time back.
        req.matchName = this.MatchName + "\n\r\t" + SystemInfo.deviceName + " UTC:" + FormatUTCNow;
        Log("[Match " + req.matchName + "] Create Requested.");
        // The arguments ask for four players, an advertised match, no password, empty client
        // addresses, an Elo score of zero and the configured domain.
        req.coro = NetMan.matchMaker.CreateMatch(
            req.matchName,
            4,
            true, "", "", "", 0, this.Domain,
            (success, extendedInfo, matchInfo) =>
            {
                // The callback writes into the same record that OnGUI is drawing, so the label
                // switches from a running timer to the result.
                req.coro = null;
                req.resTime = Time.time;
                req.success = success;
                req.extendedInfo = extendedInfo;
                req.matchInfo = matchInfo;
                OnMatchCreated(req);
            }
        );

        // Only the newest create request is shown; starting another replaces it on screen.
        m_createMatchReq = req;
    }

    void OnMatchCreated(MatchCreateRequest req)
    {
        if (!req.success)
        {
            Log("[Match " + req.matchName + "] Create Failed.\n\r" + req.extendedInfo);
            return;
        }

        Log("[Match " + req.matchName + "] Create Success.");
    }

    void RequestMatchList()
    {
        if (this.PageSize < 1)
        {
            Log("Invalid PageSize");
            return;
        }

        // Both collections are replaced, so each listing starts again at page 0 with no older
        // pages shown.
        m_matchPageRequests = new Dictionary<Coroutine, MatchPageRequest>();
        m_matches = new List<MatchInfoSnapshot>();

        RequestMatchListPage(0);
    }

    void RequestMatchListPage(int pageIndex)
    {
        string matchFilter = this.MatchName;

        MatchPageRequest req = new MatchPageRequest();
        req.pageIndex = pageIndex;
        req.reqTime = Time.time;
        req.resTime = 0;


        Log("[Page " + req.pageIndex + "] Requested.");
        // The empty name filter lists matches of any name in the domain, and IgnorePrivate decides
        // whether private ones are left out.
        req.coro = NetMan.matchMaker.ListMatches(pageIndex, this.PageSize, "", this.IgnorePrivate, 0, this.Domain, (success, extendedInfo, matchList) =>
        {
            req.coro = null;
            req.resTime = Time.time;
            req.success = success;
            req.extendedInfo = extendedInfo;
            req.matchList = matchList;

            OnMatchList(req);
        });

        // Only requests that got a coroutine are added, so only those appear in the panel.
        if (req.coro != null)
        {
            m_matchPageRequests.Add(req.coro, req);
        }
    }

    private void OnMatchList(MatchPageRequest req)
    {

        if (!req.success)
        {
            Log("[Page " + req.pageIndex + "] Failed.\n\r" + req.extendedInfo);
            return;
        }
        else
        {
            // Empty matches and full ones are skipped; with a max size of 4, sizes 1 to 3 are
            // kept.
            req.matchListAccepted = new List<MatchInfoSnapshot>();

            foreach (MatchInfoSnapshot minfo in req.matchList)
            {
                if (minfo.currentSize == 0)
                    continue;
                else if (minfo.currentSize == minfo.maxSize)
                    continue;

                req.matchListAccepted.Add(minfo);
            }

            Log("[Page " + req.pageIndex + "] Recieved " + req.matchList.Count + " matches (" + req.matchListAccepted.Count + " acceptable).");
            if (req.matchListAccepted.Count > 0)
            {
                m_matches.AddRange(req.matchListAccepted);
            }

            // A full page means more may follow, so the next page is requested. With PageSize 10,
            // a page of 10 fetches the next one and a page of 7 ends the listing. When the total
            // is an exact multiple, one last empty page ends it.
            if (req.matchList.Count == this.PageSize)
            {
                RequestMatchListPage(req.pageIndex + 1);
            }

        }
    }


    private void Log(string msg)
    {
        // Each line is prefixed with Time.time padded to three digits, so 12.5 becomes [012.500].
        msg = "[" + Time.time.ToString("000.000") + "] \t" + msg;
        Debug.Log(msg);

        if (this.LogText)
        {
            // Past 1000 characters the on-screen log is emptied rather than trimmed, which keeps
            // the Text short.
            if (this.LogText.text.Length > 1000)
            {
                this.LogText.text = "";
            }

            this.LogText.text += (msg + "\n\r");
        }
    }
}
