/*
 * Declares Command as an empty class; the callers shown only pass instances to CommandEventArgs.
 */
namespace ObnoRio
{
  public class Command
  {
  }
}
