using LitJson;

// 存档的玩家数据：loadscence用LitJson读写（ObscuredPrefs "myuser" 和云存档）
public class myUser
{
    public string userFuWenList = "[]";//做好的符文（testfuwen列表的json）
    public string userFuWenNumberList = "[]";//符文图片的编号列表
    public string userTaskList = JsonMapper.ToJson(taskManager.NewTaskList());//任务进度
    public string userbairenfw_num = "nullfw";//白刃装备的符文编号（int[]的json）
    public string userdaokuangfw_num = "nullfw";
    public string userxuejifw_num = "nullfw";
    public int userhunhuonum = 0;//魂火
    public int userleijiScore = 0;//累计分数
    public string usermydingdan;//未确认的订单号（List<string>的json）
}
