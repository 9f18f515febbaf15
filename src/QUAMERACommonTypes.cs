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

/// <summary>
/// Carries the progress of a task to event handlers: pourcent from 0 to 100, and a new message
/// (null leaves the current one).
/// </summary>
public class ProgressPourcentEventArgs:EventArgs
{
 public double pourcent;
 public string msg;
 public ProgressPourcentEventArgs(double v_pourcent,string v_msg)
 {
  pourcent=v_pourcent;
  msg=v_msg;
 }
}

/// <summary>
/// State of a printer's paper, as IDMIPrint.paperOK() and getpaperMessage() give it.
/// </summary>
public class QUAMERAPaperStatut
{
 public QUAMERABool paperOK=QUAMERABool.notDefined;
 public string paperMessage="";
}

/// <summary>
/// Carries one paper state to event handlers.
/// </summary>
public class QUAMERAPaperStatutEventArgs:EventArgs
{
 public QUAMERAPaperStatut statut;
 public QUAMERAPaperStatutEventArgs(QUAMERAPaperStatut v_statut)
 {
  statut=v_statut;
 }
}

public class QUAMERACommonTypes
{
 public QUAMERACommonTypes()
 {
 }
}
}
