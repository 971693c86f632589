using System;

public static class ERCode
{
	public static ERCode.Field ER_SpecUI1 = new ERCode.Field();

	// A hidden entry of the game: it is not decoded here, so it answers nothing.
	public class Field
	{
		public T GetField<T>(object[] args)
		{
			return default(T);
		}
	}
}
