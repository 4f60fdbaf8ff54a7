/*
 * Checks three behaviours of the view classes: a ViewCutter needs a non-blank Cid to be valid,
 * setters raise PropertyChanged only when the value changes, and a category's properties sort by
 * display name into a fixed order.
 */
using CaeKnowledge.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xunit;

public class ViewTests
{
    [Fact]
    public void ViewCutter_IsValidOnlyWithACid()
    {
        // A Cid of only whitespace counts as missing.
        Assert.False(new ViewCutter { Cid = " " }.IsValid());
        Assert.True(new ViewCutter { Cid = "C1" }.IsValid());
    }

    [Fact]
    public void SetField_RaisesPropertyChangedOnlyOnAChange()
    {
        var calc = new ViewCuttingForceCalc();
        var changed = new List<string>();
        calc.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

        calc.RadialDepth = 2;
        // Assigning the same value again must raise no event, so only one name is recorded.
        calc.RadialDepth = 2;

        Assert.Equal(new[] { "RadialDepth" }, changed);
    }

    [Fact]
    public void PropertyGrid_ListsACategoryInDisplayIndexOrder()
    {
        // Display names are sorted ordinally, so the names within this category must sort into
        // exactly the order listed below.
        var names = TypeDescriptor.GetProperties(typeof(ViewCuttingParameter)).Cast<PropertyDescriptor>()
            .Where(p => p.Category == "2切削力系数")
            .OrderBy(p => p.DisplayName, System.StringComparer.Ordinal)
            .Select(p => p.Name);

        Assert.Equal(new[] { "AxialForceCoefficient", "RadialForceCoefficient", "TangentialForceCoefficient",
            "AxialForceConstant", "RadialForceConstant", "TangentialForceConstant" }, names);
    }
}
