namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Handler for encounter events; EncounterEventArgs does not derive from EventArgs.
  /// </summary>
  public delegate void EncounterEventHandler( object sender, EncounterEventArgs e );
}
