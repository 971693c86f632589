// The replicator (the game menu's production window): it lists the recipes the mecha makes by hand that the
// game has unlocked, and a click on one adds a task to the mecha's forge.
using System.Collections.Generic;
using UnityEngine.UI;

public class UIReplicatorWindow : UIGamePanel
{
	public Text recipeEntryTemplate;

	public List<Text> recipeEntries = new List<Text>();

	public override void _OnOpen()
	{
		this.recipeEntryTemplate.gameObject.SetActive(false);
		foreach (Text entry in this.recipeEntries)
		{
			Destroy(entry.gameObject);
		}
		this.recipeEntries.Clear();
		foreach (RecipeProto recipe in LDB.recipes.dataArray)
		{
			if (recipe.Handcraft && GameMain.history.RecipeUnlocked(recipe.ID))
			{
				Text entry = Instantiate(this.recipeEntryTemplate, this.recipeEntryTemplate.transform.parent);
				entry.gameObject.SetActive(true);
				entry.text = recipe.name;
				UIButton button = entry.EnsureComponent<UIButton>();
				button.data = recipe.ID;
				button.onClick += this.OnRecipeClick;
				this.recipeEntries.Add(entry);
			}
		}
	}

	// The forge takes the recipe's items from the package and makes one run; without them it refuses, and a
	// warning tip shows the user the error it logged for the refusal.
	public void OnRecipeClick(int recipeId)
	{
		bool useBottleneckItem;
		int logged = Log.lines.Count;
		if (!GameMain.mainPlayer.mecha.forge.TryAddTaskIterate(LDB.recipes.Select(recipeId), 1, out useBottleneckItem) && Log.lines.Count > logged)
		{
			string line = Log.lines[Log.lines.Count - 1];
			UIRealtimeTip.Popup(line.Substring(line.IndexOf("] ") + 2), true);
		}
	}
}
