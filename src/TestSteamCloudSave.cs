/*
 * Inspector commands that run a save file through the in-game compressor. The compress commands
 * read the whole file named by fileName from GameConfig.gameSaveFolder into memory, pass it to
 * twinDataPool.Compress or BigCompress, and write the result next to it with a .comp suffix. The
 * decompress command reads that .comp file back and hands it to Decompress. The static methods
 * reach the compressor through UIRoot.instance.uiGame.editorController, so they can run only while
 * that game UI exists.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestSteamCloudSave : MonoBehaviour
{
    public string fileName;

    public static int chunckSize;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Push game save to cloud")]
    public void PushGameSaveToCloud()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Pull game save from cloud")]
    public void PullGameSaveFromCloud()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Check Cloud State")]
    public void CheckCloudState()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Delete All Files On Cloud")]
    public void DeleteAllFilesOnCloud()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Compress game save")]
    public void OnCompressButtonClick()
    {
        // Uses the fileName entered in the Inspector; it must name an existing file, because
        // FileMode.Open throws when the file is missing.
        TestSteamCloudSave.CompressGameSave(this.fileName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Compress Big game save")]
    public void OnCompressBigButtonClick()
    {
        TestSteamCloudSave.CompressBigGameSave(this.fileName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Decompress game save")]
    public void OnDecompressButtonClick()
    {
        TestSteamCloudSave.DecompressGameSave(this.fileName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CompressGameSave(string fileName)
    {
        // Paths are joined by plain concatenation: with fileName save1, the input is
        // gameSaveFolder + save1 and the output is gameSaveFolder + save1.comp.
        string text = GameConfig.gameSaveFolder + fileName;
        string text2 = GameConfig.gameSaveFolder + fileName + ".comp";
        FileStream fileStream = new FileStream(text, FileMode.Open);
        byte[] array = new byte[fileStream.Length];
        fileStream.Read(array, 0, array.Length);
        fileStream.Close();
        byte[] bytes = UIRoot.instance.uiGame.editorController.twinDataPool.Compress(array);
        // FileMode.Create overwrites any earlier .comp output for the same name.
        FileStream fileStream2 = new FileStream(text2, FileMode.Create);
        fileStream2.Write(bytes, 0, bytes.Length);
        fileStream2.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CompressBigGameSave(string fileName)
    {
        string text = GameConfig.gameSaveFolder + fileName;
        string text2 = GameConfig.gameSaveFolder + fileName + ".comp";
        FileStream fileStream = new FileStream(text, FileMode.Open);
        byte[] array = new byte[fileStream.Length];
        fileStream.Read(array, 0, array.Length);
        fileStream.Close();
        // Only this call differs from CompressGameSave; both write to the same .comp name, so
        // running one overwrites the other's output.
        byte[] bytes = UIRoot.instance.uiGame.editorController.twinDataPool.BigCompress(array);
        FileStream fileStream2 = new FileStream(text2, FileMode.Create);
        fileStream2.Write(bytes, 0, bytes.Length);
        fileStream2.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecompressGameSave(string fileName)
    {
        // Expects the .comp file written by either compress method; the uncompressed file is not
        // read here.
        string text = GameConfig.gameSaveFolder + fileName + ".comp";
        FileStream fileStream = new FileStream(text, FileMode.Open);
        byte[] array = new byte[fileStream.Length];
        fileStream.Read(array, 0, array.Length);
        fileStream.Close();
        UIRoot.instance.uiGame.editorController.twinDataPool.Decompress(array);
    }
}
