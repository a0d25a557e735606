/// <summary>
/// Offers one button per Region, named Region plus the enum name (for example RegionEurope), and
/// raises OnRegionSelected with that region on click; a region with no button is skipped.
/// </summary>
public class ViewSelectRegion : View
{
    public enum Region
    {
        NorthAmerica = 0,
        SouthAmerica = 1,
        Europe = 2,
        Oceania = 3
    }


    public System.Action<Region> OnRegionSelected;
    
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        foreach (Region region in System.Enum.GetValues(typeof(Region)))
        {
            Button button = this.GetElement<Button>("*/Region" + region.ToString());
            if (button != null)
            {
                // Copied so each handler keeps its own region.
                Region tmpRegion = region;
                button.ClickElement = (_) => this.OnRegionSelected(tmpRegion);
            }
        }
    }

    protected override void OnViewDisabled()
    {
    }

    protected override void OnViewEnabled()
    {
    }
}
