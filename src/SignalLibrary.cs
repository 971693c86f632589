// The signals the signal picker offers, page by page: a signal's GridIndex is page * 1000 + row * 100 + column
// (rows and columns from 1), and each page holds the signal IDs in the picker's grid order, 0 where none is.
public static class SignalLibrary
{
	public const int pageCount = 8;

	public const int colCount = 14;

	public const int rowCount = 10;

	public class Page
	{
		public int[] array = new int[SignalLibrary.colCount * SignalLibrary.rowCount];
	}

	private static SignalLibrary.Page[] _signalData;

	public static SignalLibrary.Page[] signalData
	{
		get
		{
			if (SignalLibrary._signalData == null)
			{
				SignalLibrary._signalData = SignalLibrary.Build();
			}
			return SignalLibrary._signalData;
		}
	}

	private static SignalLibrary.Page[] Build()
	{
		SignalLibrary.Page[] pages = new SignalLibrary.Page[SignalLibrary.pageCount];
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i] = new SignalLibrary.Page();
		}
		SignalProtoSet signals = LDB.signals;
		if (signals == null || signals.dataArray == null)
		{
			return pages;
		}
		foreach (SignalProto proto in signals.dataArray)
		{
			if (proto == null)
			{
				continue;
			}
			int page = proto.GridIndex / 1000;
			int row = proto.GridIndex / 100 % 10 - 1;
			int col = proto.GridIndex % 100 - 1;
			if (page < 0 || page >= SignalLibrary.pageCount || row < 0 || row >= SignalLibrary.rowCount || col < 0 || col >= SignalLibrary.colCount)
			{
				continue;
			}
			pages[page].array[row * SignalLibrary.colCount + col] = proto.ID;
		}
		return pages;
	}
}
