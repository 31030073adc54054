/*
 * Checks the localized texts: every static non-public string property must return non-empty text,
 * two are pinned to their English values, and a culture with no translated texts falls back to the
 * neutral ones.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using Eldalix.Zalneria.CMC;
using Xunit;

namespace Tests
{
  public class ResourcesTests
  {
    [Fact]
    public void EveryTextIsFoundUnderItsOwnName()
    {
      var properties = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
        .Where(p => p.PropertyType == typeof(string)).ToList();
      // Adding or removing a text changes this count.
      Assert.Equal(173, properties.Count);
      foreach (var property in properties)
      {
        Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
      }
      Assert.Equal("Continue", Resources.ContinueButton);
      Assert.Equal("Remove Cover", Resources.RollerReplaceRemoveCoverTitle);
    }

    [Fact]
    public void CultureWithoutSatelliteFallsBackToNeutralTexts()
    {
      try
      {
        Resources.Culture = CultureInfo.GetCultureInfo("fr-FR");
        Assert.Equal("The device was not found.", Resources.MessageBoxDeviceNotFound);
      }
      finally
      {
        // Resetting Culture to null in finally keeps the French setting from leaking into other
        // tests.
        Resources.Culture = null;
      }
    }
  }
}
