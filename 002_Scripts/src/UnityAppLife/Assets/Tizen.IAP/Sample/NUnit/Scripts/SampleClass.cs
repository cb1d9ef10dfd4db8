/// <summary>
/// Holds one integer, set by the constructor and left public.
/// </summary>
public class SampleClass
{
	public int Value;
	
	public SampleClass(int pValue)
	{
		Value = pValue;
	}
}
