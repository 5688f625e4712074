/*
 * Writes a LoginRequest, then a LoginResponse with a nested MachineStatus, through one
 * ProtoSerializer. For each, it prints the bytes in hex, reads the same bytes back and prints the
 * fields, so the wire form and the round trip can be compared.
 */
using proto.msg_system;
using System;
using System.IO;

public static class Program
{
    public static void Main()
    {
        var model = new ProtoSerializer();

        var stream = new MemoryStream();
        model.Serialize(stream, new LoginRequest { accessCode = "ABC123", gameId = "game-1", version = 3 });
        Console.WriteLine("LoginRequest bytes:  " + BitConverter.ToString(stream.ToArray()));
        // Serialize leaves the stream at its end, so without this rewind Deserialize would start
        // past the written data.
        stream.Position = 0;
        var request = (LoginRequest)model.Deserialize(stream, null, typeof(LoginRequest));
        Console.WriteLine("  accessCode=" + request.accessCode + " gameId=" + request.gameId + " version=" + request.version);

        // A fresh stream keeps the response bytes from being appended after the request bytes.
        stream = new MemoryStream();
        model.Serialize(stream, new LoginResponse
        {
            result = true, playerId = "player-7", serverTime = 1700000000000L,
            machineStatus = new MachineStatus { status = MachineStatusCode.Waiting, owner = "player-7" },
        });
        Console.WriteLine("LoginResponse bytes: " + BitConverter.ToString(stream.ToArray()));
        stream.Position = 0;
        var response = (LoginResponse)model.Deserialize(stream, null, typeof(LoginResponse));
        Console.WriteLine("  result=" + response.result + " playerId=" + response.playerId + " serverTime=" + response.serverTime
            + " machineStatus=" + response.machineStatus.status + " owner=" + response.machineStatus.owner);
    }
}
