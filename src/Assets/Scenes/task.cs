// 一个任务：名字和当前进度（字符串，随myUser.userTaskList存档）
public class task
{
    public string name;
    public string currentvalue;
}
