/*
 * Builds a default notification configuration; each call returns a new instance whose list holds
 * six fixed key strings in insertion order.
 */
using System.Collections.Generic;

public class NotifyConfig
{
	public List<string> LsNotify;

	public static NotifyConfig GetDefault()
	{
        NotifyConfig notifyConfig;
		var notifyConfig2 = new NotifyConfig();
		var item = notifyConfig2;
		var list = new List<string>();
		list.Add("NOTIFY_CHAT");
		list.Add("Notify_Slot_102");
		list.Add("Notify_Slot_106");
		list.Add("Notify_Slot_102");
		list.Add("Notify_Slot_114");
		list.Add("Notify_Slot_118");
		item.LsNotify = list;
		notifyConfig = notifyConfig2;
        return notifyConfig;
	}
}
