/// <summary>
/// Message shape: integer type, sender, parameter array, each settable, plus string form.
/// </summary>
public interface IMessage
{
	int Type{ get;set;}
	object Sender{ get;set;}
	object[] Params{ get;set;}
	string ToString();
}
