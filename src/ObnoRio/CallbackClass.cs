/*
 * Defines the data objects passed to event handlers, each derived from System.EventArgs. Roller
 * replacement success carries a serial number and command result ID, while cancellation and
 * forced-disconnect failure carry only a command result ID. Maintenance events carry a string
 * array, command events wrap one Command, and server events expose a client socket's remote
 * address and port.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ObnoRio
{
  public class RollerReplacementSuccessfulEventArgs : System.EventArgs
  {
    /// <summary>
    /// Starts as an empty string, so readers get "" rather than null until a serial number is
    /// assigned.
    /// </summary>
    private string serialnumber = "";
    public string SerialNumber
    {
      get
      {
        return serialnumber;
      }
      set
      {
        serialnumber = value;
      }
    }

    /// <summary>
    /// Stays 0 until the setter is called.
    /// </summary>
    private long commandResultID;
    public long CommandResultID
    {
      get
      {
        return commandResultID;
      }
      set
      {
        commandResultID = value;
      }
    }

    public RollerReplacementSuccessfulEventArgs() {}
  }

  public class RollerReplacementCancelledEventArgs : System.EventArgs
  {
    private long commandResultID;
    public long CommandResultID
    {
      get
      {
        return commandResultID;
      }
      set
      {
        commandResultID = value;
      }
    }

    public RollerReplacementCancelledEventArgs() {}
  }

  public class MaintenanceNeededEventArgs : System.EventArgs
  {
    /// <summary>
    /// Kept exactly as assigned, with no copy, and null until set.
    /// </summary>
    private string[] metaDataParameters;
    public string[] MetaDataParameters
    {
      get
      {
        return metaDataParameters;
      }
      set
      {
        metaDataParameters = value;
      }
    }
    public MaintenanceNeededEventArgs() {}
  }

  public class ForceDisconnectFailureEventArgs : System.EventArgs
  {
    private long commandResultID;
    public long CommandResultID
    {
      get
      {
        return commandResultID;
      }
      set
      {
        commandResultID = value;
      }
    }

    public ForceDisconnectFailureEventArgs() {}
  }

  public class CommandEventArgs : System.EventArgs
  {
    /// <summary>
    /// Set only by the constructor and exposed read-only, so the wrapped Command cannot be swapped
    /// after creation.
    /// </summary>
    private Command command;
    public Command Command
    {
      get
      {
        return command;
      }
    }
    public CommandEventArgs(Command cmd)
    {
      command = cmd;
    }
  }

  public class ServerEventArgs : System.EventArgs
  {
    private System.Net.Sockets.Socket socket;

    /// <summary>
    /// Reads RemoteEndPoint anew on every access, and the cast throws InvalidCastException if the
    /// endpoint is not an IPEndPoint.
    /// </summary>
    public IPAddress IP
    {
      get { return ((IPEndPoint)socket.RemoteEndPoint).Address; }
    }

    public int Port
    {
      get { return ((IPEndPoint)socket.RemoteEndPoint).Port; }
    }

    public ServerEventArgs(Socket clientSocket)
    {
      socket = clientSocket;
    }
  }
}
