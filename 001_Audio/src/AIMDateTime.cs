using System;

[Serializable]
public class AIMDateTime 
{
    /// <summary>
    /// Unity does not serialize DateTime, so dateTimeString is the stored form.
    /// </summary>
    private DateTime dateTime;

    public string dateTimeString;

    public DateTime GetDateTime(){ return new DateTime(); }

    public void SetDateTime( DateTime lastDateTime){}
}
