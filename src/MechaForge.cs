/*
 * Runs the mecha's crafting queue. tasks holds ForgeTask jobs in order; GameTick advances each job
 * whose ingredients are served, hands a finished job with a parent index of 0 or more to the
 * delivery handler, puts a finished top-level job's products into the player's package and then
 * drops it. AddTask builds jobs from a recipe, while the TryAdd and Predict methods first rehearse
 * a job on a scratch storage and a copy of the player's package, or of the simulated package while
 * PlanetSimulator.currentPS is set. extraItems holds surplus products that the CalculateExtra
 * methods move between jobs and a pack. Init must set the mecha, and player must be assigned,
 * before ticking.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class MechaForge
{
    private Player playerInstance;

    private Mecha mechaInstance;

    /// <summary>
    /// Jobs in processing order; GameTick walks them front to back and the move methods reorder
    /// them.
    /// </summary>
    public List<ForgeTask> tasks = new List<ForgeTask>();

    /// <summary>
    /// Surplus products, created with room for 16 entries; CalculateExtra_Post logs a warning when
    /// the count reaches 16.
    /// </summary>
    public ItemBundle extraItems = new ItemBundle(16);

    // The player's store of materials for fabricating mecha parts; upScale is how many stored units one item counts for.
    public class PlayerFabricationData
    {
        public MaterialStoragePool materialStoragePool = new MaterialStoragePool();

        public float upScale = 1f;

        public class MaterialStoragePool
        {
            public Dictionary<int, int> items = new Dictionary<int, int>();

            // The count of the item, which is added with count when the pool has none of it yet.
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int GetOrAddItem(int itemId, int count)
            {
                // With 5 already stored for an id, GetOrAddItem(id, 10) returns 5 and leaves the
                // pool unchanged.
                int n;
                if (!items.TryGetValue(itemId, out n))
                {
                    n = count;
                    items[itemId] = n;
                }
                return n;
            }

            /// <summary>
            /// A missing id counts as 0 and the result is clamped at 0, so 3 minus 5 stores 0; the
            /// id is added to the pool even when it was absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void DecreaseItem(int itemId, int count)
            {
                int n;
                items.TryGetValue(itemId, out n);
                items[itemId] = Math.Max(0, n - count);
            }
        }
    }

    public PlayerFabricationData playerFab;

    // The forge of the mecha this one belongs to (the one in use), this one when it belongs to none.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MechaForge GetActual()
    {
        return (mecha != null && mecha.forge != null) ? mecha.forge : this;
    }

    // The fabrication data, made when there is none yet.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerFabricationData GetPlayerFab_Validated()
    {
        if (playerFab == null)
        {
            playerFab = new PlayerFabricationData();
        }
        return playerFab;
    }

    public float totalTime;

    /// <summary>
    /// Set to 1 by Init, passed by reference to GetBuffedChangeTick on every tick of a fed job, and
    /// saved by Export.
    /// </summary>
    public float actualReplicateSpeed;

    public GameHistoryData gameHistory;

    private Action taskQueueCompleteHandler;

    private Action<ForgeTask> taskDeliveryHandler;

    /// <summary>
    /// Filled by PredictTaskCount when bottlenecks are asked for; the tested recipe's own
    /// ingredients are taken out of it.
    /// </summary>
    public HashSet<int> bottleneckItems = new HashSet<int>();

    public bool working;

    public int iterLevel;
    
    /// <summary>
    /// Scratch storage for rehearsing jobs: one grid per ingredient of the recipe being tested,
    /// rebuilt when a recipe needs more grids.
    /// </summary>
    public StorageComponent _test_storage = new StorageComponent(1, false);

    /// <summary>
    /// Scratch copy of the player's package that rehearsals draw ingredients from.
    /// </summary>
    public ItemBundle _test_pack = new ItemBundle(20);

    /// <summary>
    /// Raised by GameTick when the number of runs finished in that tick equals the number of jobs
    /// in the queue.
    /// </summary>
    public event Action onTaskQueueComplete
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { taskQueueCompleteHandler += value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { taskQueueCompleteHandler -= value; }
    }

    /// <summary>
    /// Raised by GameTick with a finished job whose parent index is 0 or more.
    /// </summary>
    public event Action<ForgeTask> onTaskDelivery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { taskDeliveryHandler += value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { taskDeliveryHandler -= value; }
    }

    public Player player
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return playerInstance; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { playerInstance = value; }
    }

    public Mecha mecha
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return mechaInstance; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { mechaInstance = value; }
    }

    /// <summary>
    /// Does not touch tasks or player, so a clean queue needs Free first, as Import does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(Mecha _mecha)
    {
        mecha = _mecha;
        extraItems.Clear();
        totalTime = 0f;
        actualReplicateSpeed = 1f;
    }

    /// <summary>
    /// actualReplicateSpeed is left as is; Init sets it back to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        player = null;
        mecha = null;
        tasks.Clear();
        extraItems.Clear();
        totalTime = 0f;
    }

    /// <summary>
    /// Only fed jobs move: a job counts a tick while itemEnough holds, records its ingredient
    /// consumption on the first tick of a run, and calls Produce once tick reaches the recipe's
    /// buffed change tick while none of its products has hit its target. AddTask scales
    /// productCounts by count, so one Produce fills it: count 3 with one result per run gives
    /// productCounts {3}, produced becomes {3} and productEmpty turns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(long time, float deltaTime)
    {
        Profile.Begin("MechaForge.GameTick");
        if (tasks.Count > 0)
        {
            Profile.Begin("Tasks[]");
            int i = 0;
            for (int r = 0; r < tasks.Count; r++)
            {
                ForgeTask forgeTask = tasks[r];
                if (forgeTask.itemEnough)
                {
                    if (forgeTask.tick == 0)
                    {
                        for (int s = 0; s < forgeTask.itemIds.Length; s++)
                        {
                            // tick is 0 only before the first increment of a run, so consumption
                            // is recorded once per run.
                            mecha.AddConsumptionStat(forgeTask.itemIds[s], forgeTask.itemCounts[s], player.nebulaPlayer);
                        }
                    }
                    // The number of ticks a run needs at the current replicate speed.
                    int buffedChangeTick = forgeTask.recipeProto.GetBuffedChangeTick(ref actualReplicateSpeed);
                    forgeTask.tick++;
                    forgeTask.tickSpend++;
                    if (forgeTask.productEmpty)
                    {
                        if (forgeTask.tick >= buffedChangeTick)
                        {
                            forgeTask.Produce();
                            GameMain.data?.gameLogic?.milestoneLogic.NotifyOnMechaForgeTaskComplete(forgeTask.recipeId, forgeTask.itemIds, forgeTask.itemCounts, forgeTask.productIds, forgeTask.productCounts);
                            // Counts runs finished in this tick for the queue-complete check.
                            i++;
                            // Jobs with a parent are not put in the package; the handler receives
                            // them, and their products stay in produced when no handler is
                            // attached.
                            if (forgeTask.parentTaskIndex >= 0 && taskDeliveryHandler != null)
                            {
                                taskDeliveryHandler(forgeTask);
                            }
                            // A task of the queue's own puts what it made in the player's package.
                            if (forgeTask.parentTaskIndex < 0)
                            {
                                player.package.AddItems(forgeTask.productIds, forgeTask.produced, out int _);
                            }
                        }
                        else
                        {
                            // A run still in progress adds to the recipe's entry in the mecha's
                            // industry statistics when those exist.
                            mecha.industryStat?.GetEntry(forgeTask.recipeProto).Add(80, deltaTime, mecha.replicateFactor);
                        }
                    }
                }
            }
            Profile.End();
            // Holds only when each job in the list finished a run in this tick.
            if (taskQueueCompleteHandler != null && i == tasks.Count)
            {
                taskQueueCompleteHandler();
            }
            // The tasks that delivered leave the queue.
            tasks.RemoveAll(t => t.parentTaskIndex < 0 && !t.productEmpty);
        }
        Profile.End();
    }

    /// <summary>
    /// Out-of-range indexes are ignored. The job's ingredient arrays are zeroed before removal, so
    /// any holder of the object sees no needs and nothing served; this method returns no items to
    /// the package.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CancelTask(int index)
    {
        if (index >= 0 && index < tasks.Count)
        {
            Array.Clear(tasks[index].itemIds, 0, tasks[index].itemIds.Length);
            Array.Clear(tasks[index].itemCounts, 0, tasks[index].itemCounts.Length);
            Array.Clear(tasks[index].served, 0, tasks[index].served.Length);
            tasks.RemoveAt(index);
        }
    }

    /// <summary>
    /// Drops every job without returning items or changing extraItems.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CancelAllTasks()
    {
        tasks.Clear();
    }

    /// <summary>
    /// No range check: List.RemoveAt throws for an index outside the list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveTask_Direct(int index)
    {
        tasks.RemoveAt(index);
    }

    /// <summary>
    /// Removes end minus begin jobs, always at index begin because the list shifts left after each
    /// removal: begin 2 and end 5 remove the jobs first found at 2, 3 and 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveTaskRange_Direct(int begin, int end)
    {
        for (int i = begin; i < end; i++)
        {
            tasks.RemoveAt(begin);
        }
    }

    /// <summary>
    /// When one of task's item ids equals feed's recipe ID, the runs merge: feed's count grows by
    /// task's count and the list is unchanged. Otherwise task moves to just after feed; feed's
    /// index is looked up after the removal, and when feed is not in the list IndexOf gives -1,
    /// putting task at the front.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TaskFeed(ForgeTask task, ForgeTask feed)
    {
        if (task == null || feed == null)
        {
            return;
        }
        for (int i = 0; i < task.itemIds.Length; i++)
        {
            if (task.itemIds[i] == feed.recipeProto.ID)
            {
                feed.count += task.count;
                return;
            }
        }
        tasks.Remove(task);
        tasks.Insert(tasks.IndexOf(feed) + 1, task);
    }

    /// <summary>
    /// Moves task so it sits after the job that was at afterIdx before the move: with [A,B,C,D],
    /// moving A after 2 gives [B,C,A,D] and moving D after 0 gives [A,D,B,C]. Moving forward
    /// inserts at afterIdx instead of afterIdx + 1 because the removal has already shifted that job
    /// left.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TaskFeedAfter(ForgeTask task, int afterIdx)
    {
        if (task == null) { return; }
        int oldIdx = tasks.IndexOf(task);
        if (oldIdx == afterIdx) { return; }

        tasks.RemoveAt(oldIdx);
        tasks.Insert(oldIdx < afterIdx ? afterIdx : afterIdx + 1, task);
    }

    /// <summary>
    /// Moves each positive produced amount into the extraItems of mecha.forge, which can be a
    /// different forge than this one, and zeroes it. When the player holds sand and AddItemCount's
    /// second out value is above 0, sand grows by that value times the item's SandCost.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TaskDeliver(ForgeTask task)
    {
        if (task == null) { return; }
        for (int i = 0; i < task.productIds.Length; i++)
        {
            int num = task.produced[i];
            if (num > 0)
            {
                int num2 = 0;
                int num3 = 0;
                mecha.forge.extraItems.AddItemCount(task.productIds[i], num, out num2, out num3);
                task.produced[i] -= num;
                if (player != null && player.sandCount > 0 && num3 > 0)
                {
                    player.SetSandCount(player.sandCount + num3 * LDB.items.Select(task.productIds[i]).SandCost());
                }
            }
        }
    }

    /// <summary>
    /// Hands surplus back to jobs: each extra entry goes to the first job, in queue order, that
    /// lists its item as a product, replacing that product's produced amount, and the entry drops
    /// to 0. Example: extras [(7,5),(9,2)] and one job producing item 7 give that job produced 5
    /// and leave extras [(9,2)].
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateExtra()
    {
        int c = 0;
        for (int i = 0; i < extraItems.count; i++)
        {
            int id = extraItems.bundleItems[i].itemId;
            for (int j = 0; j < tasks.Count; j++)
            {
                ForgeTask tsk = tasks[j];
                bool moved = false;
                for (int k = 0; k < tsk.productIds.Length; k++)
                {
                    if (tsk.productIds[k] == id)
                    {
                        int cnt = extraItems.bundleItems[i].count;
                        extraItems.bundleItems[i].count = 0;
                        tsk.produced[k] = cnt;
                        c++;
                        moved = true;
                        break;
                    }
                }
                if (moved)
                {
                    break;
                }
            }
        }
        // Entries still above 0 are copied into a new bundle of the same capacity; when c reaches
        // the entry count, the count is simply set to 0.
        if (c < extraItems.count)
        {
            ItemBundle itemBundle = new ItemBundle(extraItems.bundleItems.Length);
            int j = 0;
            for (int i = 0; i < extraItems.count; i++)
            {
                if (extraItems.bundleItems[i].count > 0)
                {
                    itemBundle.bundleItems[j] = extraItems.bundleItems[i];
                    j++;
                }
            }
            itemBundle.count = j;
            extraItems = itemBundle;
        }
        else
        {
            extraItems.count = 0;
        }
    }

    /// <summary>
    /// count is a queue index, not an amount. For a job with a predecessor, each ingredient of its
    /// recipe that the predecessor produces is taken from both the predecessor's produced amount
    /// and the pack, by the smaller of the two: produced 5 with 3 in the pack leaves 2 and takes 3
    /// from the pack; produced 2 with 3 in the pack leaves 0 and takes 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateExtra(ItemBundle pack, int count)
    {
        RecipeProto recipe = tasks[count].recipeProto;
        ForgeTask forgeTask = null;
        if (count > 0)
        {
            forgeTask = tasks[count - 1];
        }
        if (forgeTask != null)
        {
            for (int i = 0; i < recipe.Items.Length; i++)
            {
                int num = recipe.Items[i];
                for (int j = 0; j < forgeTask.productIds.Length; j++)
                {
                    if (forgeTask.productIds[j] == num)
                    {
                        int num2 = forgeTask.produced[j];
                        if (num2 > 0)
                        {
                            int num3 = (pack != null) ? pack.GetItemCount(num) : 0;
                            if (num2 >= num3)
                            {
                                forgeTask.produced[j] -= num3;
                                if (pack != null)
                                {
                                    pack.AddItemCount(num, -num3);
                                }
                            }
                            else
                            {
                                forgeTask.produced[j] = 0;
                                if (pack != null)
                                {
                                    pack.AddItemCount(num, -num2);
                                }
                            }
                        }
                    }
                }
            }
            return;
        }
        // The first job draws its per-run ingredient counts from extraItems in bundle order:
        // needing 4 from entries of 3 and 5, the first entry is zeroed and the second keeps 4.
        for (int k = 0; k < recipe.Items.Length; k++)
        {
            int num4 = recipe.Items[k];
            int num5 = recipe.ItemCounts[k];
            int num6 = 0;
            for (int l = 0; l < extraItems.count; l++)
            {
                if (extraItems.bundleItems[l].itemId == num4)
                {
                    int count2 = extraItems.bundleItems[l].count;
                    if (num6 + count2 > num5)
                    {
                        extraItems.bundleItems[l].count = num6 + count2 - num5;
                        int count3 = 0;
                        if (pack != null)
                        {
                            count3 = pack.GetItemCount(num4);
                            if (count2 - num6 >= count3)
                            {
                                pack.AddItemCount(num4, -count3);
                            }
                            else
                            {
                                pack.AddItemCount(num4, num5 - num6 - count2);
                            }
                        }
                        break;
                    }
                    extraItems.bundleItems[l].count = 0;
                    num6 += count2;
                    if (pack != null)
                    {
                        pack.AddItemCount(num4, -count2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the job's full ingredient needs from extraItems in bundle order and takes the same
    /// amounts from pack, which must not be null. Example: needing 6 from entries of 4 and 5, the
    /// first is zeroed with 4 taken from the pack, and the second keeps 3 with 2 more taken.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateExtra_Pre(ItemBundle pack, ForgeTask task)
    {
        RecipeProto recipeProto = task.recipeProto;
        for (int i = 0; i < task.itemIds.Length; i++)
        {
            int num = task.itemIds[i];
            int num2 = task.itemCounts[i];
            int num3 = 0;
            for (int j = 0; j < extraItems.count; j++)
            {
                if (extraItems.bundleItems[j].itemId == num)
                {
                    int count = extraItems.bundleItems[j].count;
                    if (num3 + count > num2)
                    {
                        extraItems.bundleItems[j].count = num3 + count - num2;
                        pack.AddItemCount(num, num3 - num2);
                        break;
                    }
                    extraItems.bundleItems[j].count = 0;
                    num3 += count;
                    pack.AddItemCount(num, -count);
                }
            }
        }
    }

    /// <summary>
    /// Each recipe result is subtracted once from its first extraItems entry; an entry that reaches
    /// 0 or below is cleared and the count reduced, and later entries are shifted down over the
    /// gap. The subtracted amount goes into pack, so an entry of 7 with a result of 5 keeps 2 and
    /// pack gains 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateExtra_Post(ItemBundle pack, ForgeTask task)
    {
        RecipeProto recipeProto = task.recipeProto;
        for (int i = 0; i < recipeProto.Results.Length; i++)
        {
            int num = recipeProto.Results[i];
            int num2 = recipeProto.ResultCounts[i];
            int num3 = 0;
            int num4 = 0;
            for (int j = 0; j < extraItems.count; j++)
            {
                if (extraItems.bundleItems[j].itemId == num)
                {
                    extraItems.bundleItems[j].count -= num2;
                    num3 -= num2;
                    if (extraItems.bundleItems[j].count <= 0)
                    {
                        int count = extraItems.bundleItems[j].count;
                        extraItems.bundleItems[j].count = 0;
                        extraItems.count--;
                        num3 += count;
                    }
                    num4 = j;
                    break;
                }
            }
            if (num3 < 0)
            {
                if (extraItems.bundleItems[num4].count == 0)
                {
                    for (int k = num4 + 1; k <= extraItems.count; k++)
                    {
                        if (extraItems.bundleItems[k].count > 0)
                        {
                            extraItems.bundleItems[k - 1] = extraItems.bundleItems[k];
                            extraItems.bundleItems[k].count = 0;
                        }
                    }
                }
                if (extraItems.count >= 16)
                {
                    Log.Warning(string.Concat("extraItems.count is ", extraItems.count, " >= 16  [adding : ", LDB.items.Select(num).name, " * ", num3, "], removeedItem : ", LDB.items.Select(extraItems.bundleItems[15].itemId).name));
                }
                pack?.AddItemCount(num, -num3);
            }
        }
        // For productive outputs, the part of an entry above the recipe's productive count is
        // taken from pack and, when the player holds sand, paid back as sand at the item's
        // SandCost.
        for (int l = 0; l < recipeProto.productive_outputs.Length; l++)
        {
            int num5 = recipeProto.productive_outputs[l];
            int num6 = recipeProto.productive_counts[l];
            int count2 = 0;
            for (int m = 0; m < extraItems.count; m++)
            {
                if (extraItems.bundleItems[m].itemId == num5)
                {
                    count2 = extraItems.bundleItems[m].count - num6;
                    break;
                }
            }
            if (count2 > 0)
            {
                pack?.AddItemCount(num5, -count2);
                if (player != null && player.sandCount > 0)
                {
                    player.SetSandCount(player.sandCount + count2 * LDB.items.Select(num5).SandCost());
                }
            }
        }
    }

    /// <summary>
    /// Returns null, adding nothing, for an unknown recipe id. Ingredient and result counts are
    /// multiplied by count, so ItemCounts {2,1} with count 3 give itemCounts {6,3}; served starts
    /// at 0, so the job waits until it is fed. The job is appended at the end of the queue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ForgeTask AddTask(int recipeId, int count)
    {
        RecipeProto recipeProto = LDB.recipes.Select(recipeId);
        if (recipeProto == null)
        {
            return null;
        }
        ForgeTask forgeTask = new ForgeTask();
        forgeTask.recipeId = recipeId;
        forgeTask.recipeProto = recipeProto;
        forgeTask.count = count;
        forgeTask.countDown = count;
        forgeTask.tick = 0;
        forgeTask.tickSpend = 0;
        forgeTask.parentTaskIndex = -1;
        // With no ingredients, itemIds, itemCounts and served stay null.
        if (recipeProto.Items.Length != 0)
        {
            forgeTask.itemIds = new int[recipeProto.Items.Length];
            forgeTask.itemCounts = new int[recipeProto.Items.Length];
            forgeTask.served = new int[recipeProto.Items.Length];
            Array.Copy(recipeProto.Items, 0, forgeTask.itemIds, 0, recipeProto.Items.Length);
            Array.Copy(recipeProto.ItemCounts, 0, forgeTask.itemCounts, 0, recipeProto.ItemCounts.Length);
            for (int i = 0; i < forgeTask.itemCounts.Length; i++)
            {
                forgeTask.itemCounts[i] *= count;
            }
        }
        forgeTask.productIds = null;
        forgeTask.productCounts = null;
        forgeTask.produced = null;
        if (recipeProto.Results.Length != 0)
        {
            forgeTask.productIds = new int[recipeProto.Results.Length];
            forgeTask.productCounts = new int[recipeProto.Results.Length];
            forgeTask.produced = new int[recipeProto.Results.Length];
            Array.Copy(recipeProto.Results, 0, forgeTask.productIds, 0, recipeProto.Results.Length);
            Array.Copy(recipeProto.ResultCounts, 0, forgeTask.productCounts, 0, recipeProto.ResultCounts.Length);
            for (int j = 0; j < forgeTask.productCounts.Length; j++)
            {
                forgeTask.productCounts[j] *= count;
            }
        }
        // While a planet simulation runs, the job's needs and products are booked in the simulated
        // package and the simulation is registered with the player.
        if (PlanetSimulator.currentPS != null)
        {
            player.packageSimulated.AddTakenItems(forgeTask.itemIds, forgeTask.itemCounts, out var _, 0);
            player.packageSimulated.AddItems(forgeTask.productIds, forgeTask.productCounts, out var _, 0);
            player.simulatedNodes.AddOrInsert(PlanetSimulator.currentPS,null);
        }
        tasks.Add(forgeTask);
        return forgeTask;
    }

    /// <summary>
    /// Unlike AddTask, this first pays for the job. In simulation it removes one run's ingredients
    /// and adds one run's results in the simulated package; otherwise it takes count runs' worth of
    /// ingredients from the real package, returning null with no job when that fails, and adds one
    /// run's results. AddTask then books the job once more in the simulated package while a
    /// simulation runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ForgeTask AddTaskIterate(int recipeId, int count)
    {
        RecipeProto recipeProto = LDB.recipes.Select(recipeId);
        if (recipeProto == null)
        {
            return null;
        }
        int result = 0;
        int result2 = 0;
        if (PlanetSimulator.currentPS != null)
        {
            player.packageSimulated.RemoveItems(recipeProto.Items, recipeProto.ItemCounts, out result);
            player.packageSimulated.AddItems(recipeProto.Results, recipeProto.ResultCounts, out result2);
            player.simulatedNodes.AddOrInsert(PlanetSimulator.currentPS,null);
        }
        else
        {
            if (!player.package.TryTakeItems(recipeProto.Items, Array.ConvertAll(recipeProto.ItemCounts, n => n * count), out result))
            {
                return null;
            }
            player.package.AddItems(recipeProto.Results, recipeProto.ResultCounts, out result2);
        }
        return AddTask(recipeId, count);
    }

    /// <summary>
    /// Counts how many runs the player's package, or the simulated package, can cover by rehearsing
    /// c + 1 runs on the scratch storage and pack until a rehearsal fails or c passes maxShowing;
    /// it can also fill bottleneckItems.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int PredictTaskCount(
        int recipeId,
        int maxShowing = 99,
        bool predictBottleneckItems = false
    )
    {
        RecipeProto recipeProto = LDB.recipes.Select(recipeId);
        if (recipeProto == null)
        {
            return 0;
        }

        if (_test_storage.grids.Length < recipeProto.Items.Length)
        {
            _test_storage.Free();
            _test_storage.Init();
            _test_storage.grids = new StorageComponent.GRID[recipeProto.Items.Length];
            _test_storage.GameTick(0);
        }
        
        // Each grid slot is set to one ingredient at 0, so rehearsals start from an empty storage.
        for (int i = 0; i < recipeProto.Items.Length; i++)
        {
            _test_storage.grids[i].itemId = recipeProto.Items[i];
            _test_storage.grids[i].count = 0;
        }

        if (_test_pack.count < recipeProto.Items.Length)
        {
            _test_pack.Free();
            _test_pack = new ItemBundle(recipeProto.Items.Length);
        }

        // Snapshot of the seeded storage, used to restart the bottleneck pass from the same state.
        _test_storage.Export(out byte[] data);

        if (PlanetSimulator.currentPS == null)
        {
            player.package.Export(out var arr);
            _test_pack.Import(arr);
        }
        else
        {
            player.packageSimulated.Export(out var arr);
            _test_pack.Import(arr);
        }

        int c = 0;
        while (c <= maxShowing)
        {
            if (!TryTaskWithTestPackage(recipeId, c + 1, _test_storage, out bool _))
                break;
            c++;
        }

        // The bottleneck pass reloads storage and pack, then rehearses 1, c and c + 1 runs,
        // collecting bottleneck items after each and removing the recipe's own ingredients so that
        // only other items remain.
        if (predictBottleneckItems)
        {
            
            _test_storage.Free();
            _test_storage.Init();
            _test_pack.Free();
            _test_pack = new ItemBundle(20);
            _test_storage.Import(data,out var _);

            if (PlanetSimulator.currentPS == null)
            { 
                player.package.Export(out var arr);
                _test_pack.Import(arr);
            }
            else
            {
                player.packageSimulated.Export(out var arr);
                _test_pack.Import(arr);
            }

            TryTaskWithTestPackage(recipeId, 1, _test_storage, out bool _);
            _test_storage.GetBottleneckItems(bottleneckItems);

            for (int i = 0; i < recipeProto.Items.Length; i++)
            {
                bottleneckItems.Remove(recipeProto.Items[i]);
            }

            if (c > 0)
            {
                TryTaskWithTestPackage(recipeId, c, _test_storage, out bool _);
                _test_storage.GetBottleneckItems(bottleneckItems);

                for (int i = 0; i < recipeProto.Items.Length; i++)
                {
                    bottleneckItems.Remove(recipeProto.Items[i]);
                }
            }

            if (c < maxShowing)
            {
                TryTaskWithTestPackage(recipeId, c + 1, _test_storage, out bool _);
                _test_storage.GetBottleneckItems(bottleneckItems);

                for (int i = 0; i < recipeProto.Items.Length; i++)
                {
                    bottleneckItems.Remove(recipeProto.Items[i]);
                }
            }
        }

        return c;
    }

    /// <summary>
    /// Rehearses count runs: for each ingredient the amount test lacks is moved from _test_pack
    /// into test, the full need is taken out, and the results are added so later rehearsals on the
    /// same storage can use them. test gets the whole missing amount even when the pack is short;
    /// the shortfall shows only in useBottleneckItem. Example: 2 per run for 3 runs with 2 already
    /// in test moves 4, and a pack holding 3 sets the flag. False comes only from an unknown
    /// recipe.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryTaskWithTestPackage(int recipeId, int count, StorageComponent test, out bool useBottleneckItem)
    {
        RecipeProto recipeProto = LDB.recipes.Select(recipeId);
        if (recipeProto == null)
        {
            useBottleneckItem = false;
            return false;
        }

        useBottleneckItem = false;
        
        var orders = recipeProto.Items.Length;

        for (int i = 0; i < orders; i++)
        {
            var size = recipeProto.ItemCounts[i] * count;
            int add = size - test.GetItemCount(recipeProto.Items[i]);
            if (add > 0)
            {
                int num2 = _test_pack.GetItemCount(recipeProto.Items[i]);
                if (num2 < add)
                    useBottleneckItem = true;
                _test_pack.TryTake(recipeProto.Items[i], add, out int _);
                test.AddItem(recipeProto.Items[i], add, test.grids.Length, out int _);
            }

            test.TakeItem(recipeProto.Items[i], recipeProto.ItemCounts[i] * count, out int _);
        }

        for (int i = 0; i < recipeProto.Results.Length; i++)
        {
            test.AddItem(recipeProto.Results[i], recipeProto.ResultCounts[i] * count, test.grids.Length, out int _);
        }

        return true;
    }

    /// <summary>
    /// Adds a job without taking items, so it starts unfed. In simulation PredictTaskCount must
    /// reach count; otherwise it rehearses once on the scratch storage and pack as earlier calls
    /// left them, and refuses a rehearsal that hit a bottleneck when predictBottleneckItems is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryAddTask(int recipeId, int count, bool predictBottleneckItems = false)
    {
        RecipeProto recipeProto = LDB.recipes.Select(recipeId);
        if (recipeProto == null)
        {
            return false;
        }

        if (PlanetSimulator.currentPS != null)
        {
            if (PredictTaskCount(recipeId, count, predictBottleneckItems) < count)
            {
                return false;
            }
        }
        else
        {
            if (!TryTaskWithTestPackage(recipeId, count, _test_storage, out bool useBottleneckItem))
            {
                return false;
            }
            if (useBottleneckItem && predictBottleneckItems)
            {
                return false;
            }
        }

        AddTask(recipeId, count);
        return true;
    }

    /// <summary>
    /// Like TryAddTask, but on success it also pays: in simulation by moving one run's ingredients
    /// and results in the simulated package, otherwise by taking count runs' worth of ingredients
    /// from the package. useBottleneckItem is false on every simulation path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryAddTaskIterate(RecipeProto recipe, int count, out bool useBottleneckItem, bool predictBottleneckItems = false)
    {
        if (PlanetSimulator.currentPS != null)
        {
            if (PredictTaskCount(recipe.ID, count, predictBottleneckItems) < count)
            {
                useBottleneckItem = false;
                return false;
            }
            player.packageSimulated.RemoveItems(recipe.Items, recipe.ItemCounts, out var _);
            player.packageSimulated.AddItems(recipe.Results, recipe.ResultCounts, out var _, 0);
            player.simulatedNodes.AddOrInsert(PlanetSimulator.currentPS,null);
            useBottleneckItem = false;
        }
        else
        {
            if (!TryTaskWithTestPackage(recipe.ID, count, _test_storage, out useBottleneckItem))
            {
                return false;
            }
            if (!useBottleneckItem || !predictBottleneckItems)
            {
                if (!player.package.TryTakeItems(recipe.Items, Array.ConvertAll(recipe.ItemCounts, n => n * count), out var _))
                {
                    Log.Error("packageTest worked, but pakcage.TryTakenItems failed.");
                    // Reports a bottleneck when one was found or when bottleneck prediction was
                    // asked for.
                    useBottleneckItem = predictBottleneckItems || useBottleneckItem;
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        // AddTask appends, so the new job is the last one in tasks.
        AddTask(recipe.ID, count);
        // The items were taken from the package: the task has them all.
        Array.Copy(tasks[tasks.Count - 1].itemCounts, tasks[tasks.Count - 1].served, recipe.Items.Length);
        return true;
    }

    /// <summary>
    /// Layout: version 1, task count, each task's own record, the extra count with item id, count
    /// and inc per entry, then totalTime and actualReplicateSpeed as floats; Import reads the same
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(1);
        int num = tasks.Count;
        w.Write(tasks.Count);
        for (int i = 0; i < num; i++)
        {
            tasks[i].Export(w);
        }
        w.Write(extraItems.count);
        for (int i = 0; i < extraItems.count; i++)
        {
            w.Write(extraItems.bundleItems[i].itemId);
            w.Write(extraItems.bundleItems[i].count);
            w.Write(extraItems.bundleItems[i].inc);
        }
        w.Write(totalTime);
        w.Write(actualReplicateSpeed);
    }

    /// <summary>
    /// A version below 1 reads no task count. Jobs with no runs left are dropped, and extra entries
    /// with a count of 0 or less are skipped, packing the rest to the front. An exception is logged
    /// and leaves whatever was read so far.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        try
        {
            int num = r.ReadInt32();
            // Free clears player and mecha, so both are kept here; Init restores the mecha and
            // player is set again after it.
            Player importPlayer = player;
            Mecha importMecha = mecha;
            Free();
            Init(importMecha);
            player = importPlayer;
            int num2 = 0;
            int num3 = (num >= 1) ? r.ReadInt32() : 0;
            for (int i = 0; i < num3; i++)
            {
                ForgeTask t = new ForgeTask();
                t.Import(r);
                if (t.countDown > 0)
                {
                    tasks.Add(t);
                    num2++;
                }
            }
            UnityEngine.Debug.Log(tasks.Count + " forge tasks imported");

            int count = r.ReadInt32();
            extraItems.Alloc(count);
            int num4 = 0;
            for (int j = 0; j < count; j++)
            {
                int id = r.ReadInt32();
                int cnt = r.ReadInt32();
                int inc = r.ReadInt32();
                if (cnt > 0)
                {
                    extraItems.bundleItems[num4].itemId = id;
                    extraItems.bundleItems[num4].count = cnt;
                    extraItems.bundleItems[num4].inc = inc;
                    num4++;
                }
            }
            extraItems.count = num4;
            totalTime = r.ReadSingle();
            actualReplicateSpeed = r.ReadSingle();
        }
        catch (Exception ex)
        {
            Log.Warning($"{nameof(MechaForge)}.{nameof(Import)}();");
            Log.Warning(ex);
        }
    }

	// The forger that applies the editor panels' commands.
	public static MechaForge forger;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyCommand(MechaCommand command)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EditorDraggerRebuildShape()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EditorBlockRebuildShapeInEditor()
	{
	}
}
