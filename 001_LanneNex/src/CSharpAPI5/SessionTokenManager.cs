/*
 * Keeps a process-wide pool of session tokens in a synchronized queue, with each token stamped at
 * the time it was handed back. Tasks take a token with GetSessionToken, which gives null when the
 * pool is empty. After a call they give a token back with ReturnSessionToken.
 * GetStaleSessionTokens removes and returns tokens older than a given age and leaves the fresher
 * ones queued in their original order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CSharpAPI5.Utils;
using LanneNex.betfair.UK.exchange;
using LanneNex;

// ---------------------------------------------------------------------------------
// SessionTokenManager
//
namespace CSharpAPI5
{
    public class SessionTokenManager
    {
        // queue to hold unused session tokens
        //
        private static Queue m_sessionTokens;

        /// <summary>
        /// Initialize the static instance of the session token queue.
        /// </summary>
        static SessionTokenManager()
        {
            m_sessionTokens = Queue.Synchronized(new Queue());
        }

        /// <summary>
        /// Pull a token off the queue. If none have been returned, null is returned.
        /// </summary>
        public static string GetSessionToken()
        {
            try
            {
                string token = null;
                // Count and Dequeue share one lock, so two callers cannot both see a count of one
                // and then both try to dequeue the last token.
                lock (m_sessionTokens.SyncRoot)
                {
                    if (m_sessionTokens.Count > 0)
                    {
                        token = ((TimestampedSession)m_sessionTokens.Dequeue()).SessionToken;
                    }
                }

                // Runs whether or not a token was found.
                LoginTask.CountRequest();

                return token;
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

            return null;
        }

        /// <summary>
        /// Return a session token by adding it to the queue.
        /// </summary>
        /// <param name="token"></param>
        public static void ReturnSessionToken(string token)
        {
            lock (m_sessionTokens.SyncRoot)
            {
                m_sessionTokens.Enqueue(new TimestampedSession(token, DateTime.Now));
            }
        }

        public static IList GetStaleSessionTokens(TimeSpan staleAge)
        {
            IList sessions = new ArrayList();
            try
            {
                lock (m_sessionTokens.SyncRoot)
                {
                    // The queue is copied and emptied, then fresh tokens are enqueued again in
                    // their old order. For example, with staleAge of 10 minutes, a token returned
                    // 15 minutes ago goes into the result and one returned 2 minutes ago stays in
                    // the pool.
                    Queue newAvailableTokenQueue = (Queue)m_sessionTokens.Clone();
                    m_sessionTokens.Clear();

                    foreach (TimestampedSession session in newAvailableTokenQueue)
                    {
                        if (session == null) continue;

                        if (DateTime.Now.Subtract(session.Timestamp) > staleAge)
                        {
                            sessions.Add(session.SessionToken);
                        }
                        else
                        {
                            m_sessionTokens.Enqueue(session);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

            return sessions;
        }

        /// <summary>
        /// Pairs a token with the time ReturnSessionToken received it; GetStaleSessionTokens
        /// measures age from that time.
        /// </summary>
        private class TimestampedSession
        {
            public TimestampedSession(string session, DateTime timestamp)
            {
                this.SessionToken = session;
                this.Timestamp = timestamp;
            }

            public string SessionToken;
            public DateTime Timestamp;
        };
    }
        // class SessionTokenManager
}
