// Stand-in for the Unity engine's networking: the web request type that the ad SDK's contracts
// name, and the matchmaker as an in-memory service. Each matchmaker answer comes to its callback on
// a later frame; a negative request domain is refused.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }

    public class NetworkManager : MonoBehaviour
    {
        public NetworkMatch matchMaker;

        public void StartMatchMaker()
        {
            matchMaker = gameObject.AddComponent<NetworkMatch>();
        }
    }
}

namespace UnityEngine.Networking.Match
{
    public class MatchInfo { }

    public class MatchInfoSnapshot
    {
        public string name;
        public int currentSize;
        public int maxSize;
    }

    public class NetworkMatch : MonoBehaviour
    {
        public delegate void DataResponseDelegate<T>(bool success, string extendedInfo, T responseData);

        internal class ListedMatch
        {
            public MatchInfoSnapshot snapshot;
            public int domain;
            public bool advertised;
            public bool isPrivate;
        }

        internal static readonly List<ListedMatch> s_matches = new List<ListedMatch>();

        public Coroutine CreateMatch(string matchName, uint matchSize, bool matchAdvertise, string matchPassword, string publicClientAddress,
            string privateClientAddress, int eloScoreForMatch, int requestDomain, DataResponseDelegate<MatchInfo> callback)
        {
            return StartCoroutine(Answer(requestDomain, callback, () =>
            {
                MatchInfoSnapshot snapshot = new MatchInfoSnapshot { name = matchName, currentSize = 1, maxSize = (int)matchSize };
                s_matches.Add(new ListedMatch { snapshot = snapshot, domain = requestDomain, advertised = matchAdvertise, isPrivate = matchPassword != "" });
                // The MatchInfo passed back carries no data here, whereas Unity's holds the new
                // match's address, port and network id.
                return new MatchInfo();
            }));
        }

        public Coroutine ListMatches(int startPageNumber, int resultPageSize, string matchNameFilter, bool filterOutPrivateMatchesFromResults,
            int eloScoreTarget, int requestDomain, DataResponseDelegate<List<MatchInfoSnapshot>> callback)
        {
            return StartCoroutine(Answer(requestDomain, callback, () => s_matches
                .Where(m => m.domain == requestDomain && m.advertised && !(filterOutPrivateMatchesFromResults && m.isPrivate) && m.snapshot.name.Contains(matchNameFilter))
                .Skip(startPageNumber * resultPageSize).Take(resultPageSize).Select(m => m.snapshot).ToList()));
        }

        static IEnumerator Answer<T>(int requestDomain, DataResponseDelegate<T> callback, Func<T> serve)
        {
            yield return null;
            if (requestDomain < 0)
            {
                callback(false, "Invalid request domain " + requestDomain, default(T));
            }
            else
            {
                callback(true, "", serve());
            }
        }
    }
}
