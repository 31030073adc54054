/*
 * Checks that each event-args type delivers to a handler exactly the values it was built with.
 * Raise passes the args through a locally created EventHandler and returns what the handler saw,
 * so every assertion reads the object a subscriber would receive. The server test needs a real
 * loopback connection and stops the listener in finally even when an assertion fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ObnoRio;
using Xunit;

namespace Tests
{
  public class ObnoRioTests
  {
    private static T Raise<T>(T args) where T : EventArgs
    {
      T received = null;
      EventHandler<T> handler = (sender, e) => received = e;
      handler(null, args);
      return received;
    }

    [Fact]
    public void RollerReplacementOutcomeAndForceDisconnectFailureReachTheHandler()
    {
      var success = Raise(new RollerReplacementSuccessfulEventArgs { SerialNumber = "SN-42", CommandResultID = 7 });
      Assert.Equal("SN-42", success.SerialNumber);
      Assert.Equal(7, success.CommandResultID);
      // When no serial number is set, SerialNumber is an empty string, not null.
      Assert.Equal("", Raise(new RollerReplacementSuccessfulEventArgs()).SerialNumber);

      Assert.Equal(8, Raise(new RollerReplacementCancelledEventArgs { CommandResultID = 8 }).CommandResultID);
      Assert.Equal(9, Raise(new ForceDisconnectFailureEventArgs { CommandResultID = 9 }).CommandResultID);
    }

    [Fact]
    public void MaintenanceNeededHoldsTheCallersOwnArray()
    {
      var args = new MaintenanceNeededEventArgs();
      Assert.Null(Raise(args).MetaDataParameters);

      var parameters = new[] { "rollers", "weekly" };
      args.MetaDataParameters = parameters;
      parameters[1] = "monthly";
      // The change to the caller's array after assignment shows through the property, so the args
      // keep the reference rather than a copy.
      Assert.Same(parameters, Raise(args).MetaDataParameters);
      Assert.Equal("monthly", Raise(args).MetaDataParameters[1]);
    }

    [Fact]
    public void CommandReachesTheHandlerAsGiven()
    {
      var command = new Command();
      Assert.Same(command, Raise(new CommandEventArgs(command)).Command);
      Assert.Null(Raise(new CommandEventArgs(null)).Command);
    }

    [Fact]
    public void ServerEventArgsReadsTheAcceptedSocketsRemoteEndpoint()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try
      {
        using var client = new TcpClient();
        client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        var accepted = listener.AcceptSocket();
        var args = Raise(new ServerEventArgs(accepted));

        Assert.Equal(IPAddress.Loopback, args.IP);
        // The expected port is the client's own local port, which shows that Port reads the remote
        // end of the accepted socket.
        Assert.Equal(((IPEndPoint)client.Client.LocalEndPoint).Port, args.Port);

        // After the socket is closed both properties throw, so they read the socket on each access
        // instead of storing the values at construction.
        accepted.Close();
        Assert.Throws<ObjectDisposedException>(() => args.IP);
        Assert.Throws<ObjectDisposedException>(() => args.Port);
      }
      finally
      {
        listener.Stop();
      }
    }
  }
}
