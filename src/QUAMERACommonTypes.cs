using System;

namespace QUAMERA
{
public class ReturnException:Exception
{
 public ReturnException()
 {
 }
}

/// <summary>
/// Carries one text message to event handlers.
/// </summary>
public class MsgEventArgs:EventArgs
{
 public string msg;
 public MsgEventArgs(string vmsg)
 {
  msg=vmsg;
 }
}

/// <summary>
/// Carries one integer to event handlers.
/// </summary>
public class IntEventArgs:EventArgs
{
 public int intVal;
 public IntEventArgs(int v_intVal)
 {
  intVal=v_intVal;
 }
}

public class QUAMERACommonTypes
{
 public QUAMERACommonTypes()
 {
 }
}
}
