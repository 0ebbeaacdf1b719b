// Stand-in for the Game Center plugin's saved games (SA.iOS.GameKit): saves kept by name in files on this machine; fetch, load, write and resolve answer on a later frame, and fail with an error while Social's player is not signed in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SA.iOS.GameKit
{
    public class ISN_Error
    {
        public int Code { get; }
        public string FullMessage { get; }
        public Dictionary<string, string> Data { get; } = new Dictionary<string, string>();

        internal ISN_Error(int code, string message)
        {
            Code = code;
            FullMessage = message;
            Data["message"] = message;
        }

        public override string ToString() => FullMessage;
    }

    public class ISN_Result
    {
        public ISN_Error Error { get; internal set; }
        public bool IsSucceeded => Error == null;

        public override string ToString() => IsSucceeded ? "Succeeded" : "Failed: " + Error;
    }

    public class ISN_GKSavedGameFetchResult : ISN_Result
    {
        public ISN_GKSavedGame[] SavedGames { get; internal set; }
    }

    public class ISN_GKSavedGameLoadResult : ISN_Result
    {
        public byte[] SavedData { get; internal set; }
    }

    public class ISN_GKSavedGameSaveResult : ISN_Result
    {
        public ISN_GKSavedGame Game { get; internal set; }
        public int DeletedCount { get; internal set; }
    }

    public class ISN_GKSavedGame
    {
        public string Name { get; }
        public DateTime ModificationDate { get; }

        private ISN_GKSavedGame(string name, DateTime modificationDate)
        {
            Name = name;
            ModificationDate = modificationDate;
        }

        private static string Folder => Path.Combine(Application.persistentDataPath, "GameCenter");

        // The error a signed-out player gets, or null.
        private static ISN_Error SignedOut() => Social.localUser.authenticated ? null : new ISN_Error(3, "The local player is not authenticated.");

        private static void Later(Action answer) => MainThread.Post(() => true, answer);

        public static void fetchSavedGames(Action<ISN_GKSavedGameFetchResult> callback)
        {
            ISN_Error error = SignedOut();
            // Gives one save per name, since each name is one file, while Game Center's own fetch
            // can list several saves under the same name when devices conflict, so a conflict
            // never shows up here.
            Later(() => callback(new ISN_GKSavedGameFetchResult
            {
                Error = error,
                SavedGames = error != null || !Directory.Exists(Folder) ? new ISN_GKSavedGame[0]
                    : Directory.GetFiles(Folder).OrderBy(f => f).Select(f => new ISN_GKSavedGame(Path.GetFileName(f), File.GetLastWriteTime(f))).ToArray(),
            }));
        }

        public void loadSavedGameData(Action<ISN_GKSavedGameLoadResult> callback)
        {
            ISN_Error error = SignedOut();
            string file = Path.Combine(Folder, Name);
            Later(() =>
            {
                if (error == null && !File.Exists(file)) error = new ISN_Error(4, "The saved game " + Name + " no longer exists.");
                callback(new ISN_GKSavedGameLoadResult { Error = error, SavedData = error == null ? File.ReadAllBytes(file) : null });
            });
        }

        public static void saveGameData(string name, byte[] data, Action<ISN_GKSavedGameSaveResult> callback)
        {
            ISN_Error error = SignedOut();
            Later(() =>
            {
                if (error == null)
                {
                    Directory.CreateDirectory(Folder);
                    File.WriteAllBytes(Path.Combine(Folder, name), data);
                }
                callback(new ISN_GKSavedGameSaveResult { Error = error, Game = new ISN_GKSavedGame(name, DateTime.Now) });
            });
        }

        // The conflicting saves that are not kept are deleted.
        public static void resolveConflictingSavedGames(ISN_GKSavedGame[] conflictingSavedGames, ISN_GKSavedGame[] savedGamesToKeep, Action<ISN_GKSavedGameSaveResult> callback)
        {
            ISN_Error error = SignedOut();
            Later(() =>
            {
                int deleted = 0;
                if (error == null)
                    foreach (ISN_GKSavedGame game in conflictingSavedGames.Where(c => savedGamesToKeep.All(k => k.Name != c.Name)))
                    {
                        string file = Path.Combine(Folder, game.Name);
                        if (!File.Exists(file)) continue;
                        File.Delete(file);
                        deleted++;
                    }
                callback(new ISN_GKSavedGameSaveResult { Error = error, Game = conflictingSavedGames.FirstOrDefault(), DeletedCount = deleted });
            });
        }

        public override string ToString() => Name;
    }
}
