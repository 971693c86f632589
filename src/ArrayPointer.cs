// A view of a run of an array's elements, from start for length elements.
public struct ArrayPointer<T>
{
	public T[] array;

	public int start;

	public int length;

	public ArrayPointer(T[] array, int start, int length)
	{
		this.array = array;
		this.start = start;
		this.length = length;
	}

	public int Length => this.length;

	public T this[int index] => this.array[this.start + index];

	public ArrayPointer<T> Slice(int offset, int length)
	{
		return new ArrayPointer<T>(this.array, this.start + offset, length);
	}
}
