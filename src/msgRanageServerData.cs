/*
 * Holds one pool record read from the network: ids, an end time, two reward lists and display
 * strings. Parse reads fixed-size blocks in wire order. Because the lists are only appended to,
 * each Parse call on the same instance adds to any earlier entries.
 */
using System.Collections.Generic;
using CS.Net;


	public class msgRanageServerData : DataBase {
		public int Id;
		//奖池种类
		public int type;
		//奖池子种类
		public int subType;
		//结束时间
		public int timeEnd;
		//名称
		public string name;
		public string icon;

		public string des;
		public List<RanageData> diamondList1=new List<RanageData>();
		public List<RanageData> diamondList2=new List<RanageData>();

	   public msgRanageServerData()
	   {
	   }

	   public void Parse(NetBitStream bs)
	   {
		   Id = bs.ReadInt();
		   type = bs.ReadInt();
		   subType = bs.ReadInt();
		   timeEnd = bs.ReadInt();
		   RanageData data=null;
		   // Ten id/num pairs are always consumed, but pairs with id 0 are dropped, so
		   // diamondList2 gains 0 to 10 entries.
		   for(int i=0;i<10;i++)
		   {
		       data=new RanageData();
		       data.id = bs.ReadInt();
		       data.num = bs.ReadInt();
		       if(data.id!=0)
		       {
		       	  diamondList2.Add(data);
		       }
		   }	  
		   data=null;
		   // All twelve pairs are kept, including zero ids, so diamondList1 gains exactly 12
		   // entries per Parse.
		   for(int i=0;i<12;i++)
		   {
			   data=new RanageData();
			   data.id = bs.ReadInt();
			   data.num = bs.ReadInt();
			 diamondList1.Add(data);
		   }	  
	    
		   name = bs.ReadString();
		   icon = bs.ReadString();
		   // The icon string read from the stream is replaced by its GetNormalName form.
		   icon = GameStaticData.GetNormalName(icon);
		   des = bs.ReadString();
		
	   }
	}
