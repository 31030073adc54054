/*
 * Walks through the library the way a caller would. It optionally switches the culture of the
 * localized texts and prints each roller-replacement wizard step as a title and description. It
 * then builds each event-args type and hands it straight to a local handler that prints its
 * fields. No library class raises any event here; each handler is a delegate called directly, so
 * the output shows only what the args objects hold. The last step opens a loopback TCP connection
 * so that ServerEventArgs can be built from a real accepted socket.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Eldalix.Zalneria.CMC;
using ObnoRio;

namespace Example
{
  /// <summary>
  /// Calls both parts as a caller would. Arguments, each optional, in this order: a culture name,
  /// a command result ID, a serial number, then any number of maintenance metadata parameters.
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      if (args.Length > 0)
      {
        // Setting the culture before any text is read makes every later Resources lookup use it;
        // GetCultureInfo throws for an unknown name, so a bad first argument stops the program
        // here.
        Resources.Culture = CultureInfo.GetCultureInfo(args[0]);
      }
      // long.Parse throws on text that is not a whole number; with fewer than two arguments the ID
      // is 0.
      long commandResultID = args.Length > 1 ? long.Parse(args[1]) : 0;

      Console.WriteLine("Roller replacement wizard:");
      Console.WriteLine($"  {Resources.RollerReplaceWelcomeTitle}: {Resources.RollerReplaceWelcomeDesc}");
      Console.WriteLine($"  {Resources.RollerReplaceRemoveCoverTitle}: {Resources.RollerReplaceRemoveCover}");
      Console.WriteLine($"  {Resources.RollerReplaceRedTitle}: {Resources.RollerReplaceRed}");
      Console.WriteLine($"  {Resources.RollerReplaceWhiteTitle}: {Resources.RollerReplaceWhite}");
      Console.WriteLine($"  {Resources.RollerReplaceRingTitle}: {Resources.RollerReplaceRing}");
      Console.WriteLine($"  {Resources.RollerReplaceReplaceCoverTitle}: {Resources.RollerReplaceReplaceCover}");
      Console.WriteLine($"  {Resources.RollerReplaceFinishTitle}: {Resources.RollerReplaceFinish}");

      var successful = new RollerReplacementSuccessfulEventArgs { CommandResultID = commandResultID };
      if (args.Length > 2)
      {
        successful.SerialNumber = args[2];
      }
      EventHandler<RollerReplacementSuccessfulEventArgs> onSuccessful = (sender, e) =>
        Console.WriteLine($"Roller replacement successful: serial number \"{e.SerialNumber}\", command result ID {e.CommandResultID}");
      onSuccessful(null, successful);

      EventHandler<RollerReplacementCancelledEventArgs> onCancelled = (sender, e) =>
        Console.WriteLine($"Roller replacement cancelled: command result ID {e.CommandResultID}");
      onCancelled(null, new RollerReplacementCancelledEventArgs { CommandResultID = commandResultID });

      var maintenance = new MaintenanceNeededEventArgs();
      if (args.Length > 3)
      {
        // The range copies the fourth and later arguments into a new array, e.g. "en-US 5 SN1
        // rollers weekly" gives { "rollers", "weekly" }; with three or fewer arguments the
        // property stays null and the handler prints (none).
        maintenance.MetaDataParameters = args[3..];
      }
      EventHandler<MaintenanceNeededEventArgs> onMaintenance = (sender, e) =>
        Console.WriteLine("Maintenance needed: parameters "
          + (e.MetaDataParameters == null ? "(none)" : string.Join(", ", e.MetaDataParameters)));
      onMaintenance(null, maintenance);

      EventHandler<ForceDisconnectFailureEventArgs> onForceDisconnectFailure = (sender, e) =>
        Console.WriteLine($"Force-disconnect failure: command result ID {e.CommandResultID}");
      onForceDisconnectFailure(null, new ForceDisconnectFailureEventArgs { CommandResultID = commandResultID });

      EventHandler<CommandEventArgs> onCommand = (sender, e) =>
        Console.WriteLine("Command received: " + (e.Command != null ? "yes" : "no"));
      onCommand(null, new CommandEventArgs(new Command()));

      // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to connect.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      using (var client = new TcpClient())
      {
        client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        // The accepted socket is the server side of the connection, so the handler prints the
        // client's address and port; the socket is disposed right after the handler, and the args
        // must not be read after that.
        using (Socket accepted = listener.AcceptSocket())
        {
          EventHandler<ServerEventArgs> onConnection = (sender, e) =>
            Console.WriteLine($"Client connected from {e.IP}, port {e.Port}");
          onConnection(listener, new ServerEventArgs(accepted));
        }
      }
      listener.Stop();
    }
  }
}
