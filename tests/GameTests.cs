// The game model: the prototype database from the shipped data, and the small counting types.
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class GameTests
{
	[Fact]
	public void ProtoDatabaseFindsAnItemAndARecipeByIdFromTheShippedData()
	{
		ItemProto item = LDB.items.Select(1101);
		Assert.NotNull(item);
		Assert.Equal(1101, item.ID);
		Assert.False(string.IsNullOrEmpty(item.name));
		Assert.True(item.StackSize > 0);
		RecipeProto recipe = LDB.recipes.Select(1);
		Assert.NotNull(recipe);
		Assert.Equal(new[] { 1001 }, recipe.Items);
		Assert.Equal(new[] { 1101 }, recipe.Results);
		Assert.True(LDB.recipes.Exist(5));
		Assert.Null(LDB.items.Select(99999));
	}

	[Fact]
	public void CountIncAndItemBundleCount()
	{
		CountInc ci = new CountInc(4, 8);
		ci.Add(2, 4);
		ci.Add(6);
		Assert.Equal(12, ci.count);
		Assert.Equal(1, ci.incLevel);
		Assert.True(CountInc.CompareByCount(ci, new CountInc(20, 0)) < 0);
		ci.SetZero();
		Assert.Equal(0, ci.count + ci.inc);

		ItemBundle bundle = new ItemBundle(4);
		bundle.Alter(1101, 5);
		bundle.Alter(1201, -2);
		Assert.Equal(5, bundle.GetCount(1101));
		Assert.True(bundle.HasNegative());
		ItemBundle copy = new ItemBundle(4);
		bundle.CopyTo(copy);
		copy.Alter(1201, 2);
		Assert.False(copy.HasNegative());
		Assert.Equal(0, copy.GetCount(1201));
		bundle.Clear();
		Assert.Equal(0, bundle.GetCount(1101));
	}
}
