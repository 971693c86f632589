/*
 * Editor component that holds text only: a formatted code, a save path, three code variations and
 * a generated code. The TextArea arguments set only the minimum and maximum line heights of each
 * inspector box.
 */
using UnityEngine;

public class FormattedCodeGenerator : MonoBehaviour
{
	[TextArea(4, 30)]
	public string formattedCode;

	[TextArea(2, 4)]
	public string formattedSavePath;

	[TextArea(4, 30)]
	public string codeVariation1;

	[TextArea(4, 30)]
	public string codeVariation2;

	[TextArea(4, 30)]
	public string codeVariation3;

	[TextArea(4, 30)]
	public string generatedCode;
}
