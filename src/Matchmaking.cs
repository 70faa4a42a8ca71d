/*
 * Wraps a native matchmaking library and keeps a small static state machine over it, so every
 * operation is a static call with no instance. Update must be called repeatedly: it polls the
 * native status and either gathers lobby search results or maps the status onto State. The
 * listingLobbies flag decides which of the two happens. The Find methods set it, and
 * LobbyListUpdate, Cancel, Host, Invite and AcceptInvitation clear it. Messaging, names, guest and
 * invitation calls pass straight through to the native side.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;

public class PluginMM
{
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingStart([MarshalAs(UnmanagedType.LPStr)] string mode);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingCancel();
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingAccept();
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingInvite(int game);
    
    // Polling
    public const int MATCHMAKING_NotReady = 0;
    public const int MATCHMAKING_Wait = 1;
    public const int MATCHMAKING_Ready = 2;
    public const int MATCHMAKING_LobbyList = 3;
    public const int MATCHMAKING_Failed = 4;
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingPoll();

    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingPlayer();
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingSetGuest(int guest);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingGetGuest();

    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string MatchmakingOpponentName();
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string MatchmakingMyName();


    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingHaveInvite();
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingGetInviteGame();
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingGetInviteGuest();

    // Lobby List
    [DllImport("FOCAL_Lanlevex")]
    public static extern ulong MatchmakingGetNextLobbyId();
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string MatchmakingGetLobbyHost(ulong lobbyId);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingGetLobbyGame(ulong lobbyId);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingGetLobbyGuest(ulong lobbyId);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingJoin(ulong lobbyId);

    /// <summary>
    /// Returns an int that SendReliable hands back unchanged; ConfirmDelivery later takes an int
    /// receipt.
    /// </summary>
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingSendReliable(int type, int data);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingReceive(out int type, out int data);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int MatchmakingConfirmDelivery(int receipt);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void MatchmakingNetworkSyncEnable(int enable);
}

public class Matchmaking
{
    public enum State
    {
        Hosting,
        Joining,
        JoinRequest,
        Gaming,
        Failed
    }
    
    public class LobbyInfo
    {
        public ulong id;
        public string hostingPlayer;
        public int game;
        public int guest;
    }

    /// <summary>
    /// Replaced with a new empty list on each search, and null until the first search, so
    /// GetLobbyList returns null before any Find call.
    /// </summary>
    private static List<LobbyInfo> lobbyList;
    /// <summary>
    /// Starts as Hosting, the enum's default value, until a method or poll changes it.
    /// </summary>
    private static State state;
    /// <summary>
    /// While true, every poll result goes to LobbyListUpdate and state is left unchanged.
    /// </summary>
    private static bool listingLobbies = false;
    
    public static void Update()
    {
        int status = PluginMM.MatchmakingPoll();
        if (listingLobbies)
        {
            LobbyListUpdate(status);
            return;
        }
        
        switch (status)
        {
            case PluginMM.MATCHMAKING_Wait:
                state = State.JoinRequest;
                break;
            // Only a pending JoinRequest falls back to Hosting; Joining, Gaming or Failed stay as
            // they are when NotReady is polled.
            case PluginMM.MATCHMAKING_NotReady:
                if (state == State.JoinRequest)
                    state = State.Hosting;
                break;
            case PluginMM.MATCHMAKING_Failed:
                state = State.Failed;
                break;
            case PluginMM.MATCHMAKING_Ready:
                state = State.Gaming;
                break;
        }
    }
    
    public static State GetState()
    {
        return state;
    }

    public static int GetPlayerNumber()
    {
        return PluginMM.MatchmakingPlayer();
    }

    public static void SetGuest(int guest)
    {
        PluginMM.MatchmakingSetGuest(guest);
    }

    public static int GetGuest()
    {
        return PluginMM.MatchmakingGetGuest();
    }

    public static void Accept()
    {
        PluginMM.MatchmakingAccept();
    }

    public static void Cancel()
    {
        PluginMM.MatchmakingCancel();
        // Clearing the flag makes Update map statuses again instead of waiting for a lobby list.
        listingLobbies = false;
        state = State.Failed;
    }
    
    public static string GetMyName()
    {
        return PluginMM.MatchmakingMyName();
    }

    public static string GetOpponentName()
    {
        return PluginMM.MatchmakingOpponentName();
    }

    public static void FindAllLobbies()
    {
        listingLobbies = true;
        lobbyList = new List<LobbyInfo>();
        // For example, FindLobbiesForGame(3) sends "=3", while this call sends ">0".
        PluginMM.MatchmakingStart(">0");
    }

    public static void FindLobbiesForGame(int game)
    {
        listingLobbies = true;
        lobbyList = new List<LobbyInfo>();
        PluginMM.MatchmakingStart("=" + game);
    }

    public static List<LobbyInfo> GetLobbyList()
    {
        // Null means a search is still running, so callers keep calling Update until a list comes
        // back.
        if (listingLobbies)
            return null;

        return lobbyList;
    }

    public static void Join(LobbyInfo lobby)
    {
        // The listing flag is left as it is, so a search still in progress keeps Update routing to
        // LobbyListUpdate.
        PluginMM.MatchmakingJoin(lobby.id);
        state = State.Joining;
    }

    public static void Host(int game)
    {
        state = State.Hosting;
        listingLobbies = false;
        // For example, Host(2) sends "2" with no "=" or ">" prefix, unlike the search strings.
        PluginMM.MatchmakingStart(game.ToString());
    }

    public static void Invite(int game)
    {
        state = State.Hosting;
        listingLobbies = false;
        PluginMM.MatchmakingInvite(game);
    }
    
    // Private
    
    static void LobbyListUpdate(int status)
    {
        // Any other status leaves listingLobbies set, so the search carries on across later Update
        // calls.
        if (status != PluginMM.MATCHMAKING_LobbyList)
            return;

        // Drains every pending lobby in one call, stopping at the first id of 0.
        while (true) 
        { 
            ulong id = PluginMM.MatchmakingGetNextLobbyId();
            if (id == 0) // constant k_ulLobbyInvalid
                break;
            LobbyInfo lobby = new LobbyInfo();
            lobby.id = id;
            lobby.hostingPlayer = PluginMM.MatchmakingGetLobbyHost(id);
            lobby.game = PluginMM.MatchmakingGetLobbyGame(id);
            lobby.guest = PluginMM.MatchmakingGetLobbyGuest(id);
            // Lobbies whose game fails the DLC.HasPurchasedDLC check are dropped, so the list can
            // be shorter than the number of ids read.
            if (DLC.HasPurchasedDLC(lobby.game))
                lobbyList.Add(lobby);
        }
        // The search ends on the first LobbyList status even if nothing was added; GetLobbyList
        // then returns an empty list rather than null.
        listingLobbies = false;
    }

    public static bool HaveInvitation()
    {
        return PluginMM.MatchmakingHaveInvite() != 0;
    }
    
    public static bool AcceptInvitation()
    {
        // With no invitation, nothing is started and state and the listing flag stay unchanged.
        if (!HaveInvitation())
            return false;

        listingLobbies = false;
        PluginMM.MatchmakingStart("accept");
        state = State.Joining;
        return true;
    }

    public static int GetInviteGame()
    {
        return PluginMM.MatchmakingGetInviteGame();
    }
    
    public static int GetInviteGuest()
    {
        return PluginMM.MatchmakingGetInviteGuest();
    }
    
    public static int SendReliable(int type, int data)
    {
        return PluginMM.MatchmakingSendReliable(type, data);
    }
    
    public static bool Receive(out int type, out int data)
    {
        // A nonzero native result means a message was read into type and data.
        return PluginMM.MatchmakingReceive(out type, out data) != 0;
    }
    
    public static bool ConfirmDelivery(int receipt)
    {
        // A nonzero native result is reported as true.
        return PluginMM.MatchmakingConfirmDelivery(receipt) != 0;
    }
    
    // ==========================================================
    // Convenience functions for network syncing
    public static void NetworkSyncEnable(int enable)
    {   
        PluginMM.MatchmakingNetworkSyncEnable(enable);
    }
}
