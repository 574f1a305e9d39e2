// Stand-in for the game's own web servers (rank, pay and game server; not rebuilt): answered in process from what was sent; state in memory plus servers.json in the data folder; without the network (tests) every request fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public static class Servers
    {
        const int RankListSize = 100;

        class Row
        {
            public string Device;
            public long Score;
            public string Occupation;
        }

        class Order
        {
            public string ProductId;
            public bool Paid;
        }

        class Account
        {
            public string Name;
            public string Password;
        }

        class State
        {
            public Dictionary<string, string> NameOwners = new Dictionary<string, string>(); // user name -> device
            public Dictionary<string, string> DeviceNames = new Dictionary<string, string>(); // device -> its latest name
            public Dictionary<string, List<Row>> Ranks = new Dictionary<string, List<Row>>(); // rank type -> rows, first posted first
            public Dictionary<string, Order> Orders = new Dictionary<string, Order>();
            public Dictionary<string, Account> Accounts = new Dictionary<string, Account>(); // device -> bound account
            public int LastOrder;
        }

        static State state = new State();
        static string dataFile;

        public static string Request(string url, IDictionary<string, string> fields, out string error)
        {
            error = null;
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                error = "Cannot resolve destination host";
                return string.Empty;
            }
            Uri uri = new Uri(url);
            Func<string, string> f = key => fields != null && fields.TryGetValue(key, out string v) ? v : string.Empty;
            switch (uri.Host + uri.AbsolutePath)
            {
                case "rank.example/renxin/index.php/ajaxgateway/index/user_c/getRankList":
                    return RankList(f("userName"), f("simDeviceKey"), f("type"), f("score"), f("occupation"));
                case "www.pay.example/gateway/index.php/ajaxgateway/index/pay_c/billSubmit":
                    return BillSubmit(f("orderNo"));
                case "pay.example/game/index.php/ajaxgateway/index/pay_c/getBillNo":
                    return BillNo(f("productId"));
                case "game-server.example/index.php/ajaxgateway/index/user_c/initGame":
                    return Json(new { result = JObject.Parse(File.ReadAllText(SettingsFile())), code = string.Empty, message = string.Empty });
                case "game-server.example/index.php/ajaxgateway/index/user_c/updateGameTime":
                case "game-server.example/index.php/ajaxgateway/index/user_c/updateADInfo":
                    return Json(new { result = new { } });
                case "game-server.example/index.php/ajaxgateway/index/user_c/bindUserAccount":
                    return BindAccount(f("simDeviceKey"), f("account"), f("password"));
                case "game-server.example/index.php/ajaxgateway/index/user_c/getUserSystemInfo":
                    return UserInfo(f("simDeviceKey"));
            }
            error = "404";
            return string.Empty;
        }

        // ONLY tests call this: the order counts as paid from now on.
        public static void MarkPaid(string orderNo)
        {
            state.Orders[orderNo].Paid = true;
            Save();
        }

        public static void Reset(string dataFolder)
        {
            Directory.CreateDirectory(dataFolder);
            dataFile = Path.Combine(dataFolder, "servers.json");
            state = File.Exists(dataFile) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(dataFile)) : new State();
        }

        // Registers the name to the device (a name another device holds is refused), keeps the best score per
        // device and rank type, and answers the list best first with the player's own place.
        static string RankList(string userName, string device, string type, string score, string occupation)
        {
            if (userName.Trim().Length == 0)
            {
                return Json(new { code = "Shields", message = "名字不能为空" });
            }
            if (state.NameOwners.TryGetValue(userName, out string owner) && owner != device)
            {
                return Json(new { code = "User_Name_In", message = "名字已被使用" });
            }
            state.NameOwners[userName] = device;
            state.DeviceNames[device] = userName;
            if (!state.Ranks.TryGetValue(type, out List<Row> rows))
            {
                rows = new List<Row>();
                state.Ranks[type] = rows;
            }
            long.TryParse(score, out long posted);
            Row mine = rows.FirstOrDefault(r => r.Device == device);
            if (mine == null)
            {
                mine = new Row { Device = device, Score = posted, Occupation = occupation };
                rows.Add(mine);
            }
            else if (posted > mine.Score)
            {
                mine.Score = posted;
                mine.Occupation = occupation;
            }
            Save();
            List<Row> ranked = rows.OrderByDescending(r => r.Score).ToList();
            var rankList = ranked.Take(RankListSize).Select(r => new { userName = state.DeviceNames[r.Device], score = r.Score, occupation = r.Occupation });
            var myRankInfo = new { rankNum = ranked.IndexOf(mine) + 1, userName, score = mine.Score };
            return Json(new { result = new { rankListChange = new { rankList, myRankInfo } } });
        }

        static string BillNo(string productId)
        {
            state.LastOrder++;
            string orderNumber = "SO" + state.LastOrder.ToString("D8");
            state.Orders[orderNumber] = new Order { ProductId = productId };
            Save();
            var billNoChange = new { orderNumber, accessKey = "key-" + orderNumber };
            return Json(new { result = new { billNoChange }, code = string.Empty, message = string.Empty });
        }

        // "1" paid (only after MarkPaid), "0" not paid.
        static string BillSubmit(string orderNo)
        {
            state.Orders.TryGetValue(orderNo, out Order order);
            var billInfoChange = new { result = order != null && order.Paid ? "1" : "0", productId = order != null ? order.ProductId : string.Empty };
            return Json(new { result = new { billInfoChange } });
        }

        static string BindAccount(string device, string account, string password)
        {
            if (account.Length == 0 || password.Length == 0)
            {
                return Json(new { code = "Param_Error", message = "账号或密码为空" });
            }
            if (state.Accounts.Any(a => a.Key != device && a.Value.Name == account))
            {
                return Json(new { code = "Account_In", message = "账号已被绑定" });
            }
            state.Accounts[device] = new Account { Name = account, Password = password };
            Save();
            return Json(new { result = new { userInfoChange = new { userName = account } } });
        }

        static string UserInfo(string device)
        {
            if (!state.Accounts.TryGetValue(device, out Account account))
            {
                return Json(new { code = "User_Not_Bind", message = "账号未绑定" });
            }
            var userInfoChange = new { userName = account.Name };
            return Json(new { result = new { hmyxUserInfoChange = new { result = new { userInfoChange } } } });
        }

        static string Json(object answer)
        {
            return JsonConvert.SerializeObject(answer);
        }

        static void Save()
        {
            if (dataFile != null)
            {
                File.WriteAllText(dataFile, JsonConvert.SerializeObject(state));
            }
        }

        // server-settings.json lies next to this source file; one in the data folder stands in for it.
        static string SettingsFile([CallerFilePath] string here = "")
        {
            string own = dataFile == null ? null : Path.Combine(Path.GetDirectoryName(dataFile), "server-settings.json");
            return own != null && File.Exists(own) ? own : Path.Combine(Path.GetDirectoryName(here), "server-settings.json");
        }
    }
}
