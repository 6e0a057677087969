-- 库数据文件（FeeQuery.DBHelper）的架构与初始数据。Jet SQL，每条语句以 ";" 结尾。
-- 名称表
Create Table M_定额库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit, 创建人ID Long, 索引 Long, 备注 Memo);
Create Table M_材料库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit);
Create Table M_机械库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit);
Create Table M_设备库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit);
Create Table M_仪器仪表库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit);
Create Table M_工程量清单库名表 (IID Counter Primary Key, 名称 Text(100), 系统标志 Bit);
-- 库条目
Create Table Z_标准定额表 (定额编号 Text(30), 定额库ID Long, 小节ID Long, 条目名称 Text(255), 规格 Text(100), 单位 Text(20), 技工工日 Currency, 普工工日 Currency, 夜间增加费 Long, 标志 Long, 显示 Bit, 技术参数 Currency, 计量单位 Text(20), 数据 LongBinary, 拆除不保留关联机械 Bit);
Create Table Z_标准材料表 (编码 Text(30), 材料库ID Long, 小类ID Long, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 本地价 Currency, 本省价 Currency, 部颁价 Currency, 预算价 Currency, 出厂价 Currency, 合同价 Currency, 自定义价 Currency, 逐条处理 Bit, 备注 Text(255), 附加编码 Text(30), 显示 Bit, 主材 Bit, 调价系数 Currency, 厂家 Text(100));
Create Table Z_标准机械表 (编码 Text(30), 机械库ID Long, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 全国价 Currency, 地方价 Currency, 备注 Text(255), 附加编码 Text(30), 调遣吨位 Currency);
Create Table Z_标准仪器仪表表 (编码 Text(30), 仪器仪表库ID Long, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 全国价 Currency, 地方价 Currency, 备注 Text(255), 附加编码 Text(30));
Create Table Z_标准设备表 (编码 Text(30), 设备库ID Long, 类别ID Long, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 本地价 Currency, 本省价 Currency, 部颁价 Currency, 预算价 Currency, 出厂价 Currency, 合同价 Currency, 自定义价 Currency, 备注 Text(255), 附加编码 Text(30), 厂家 Text(100), 主设备 Bit, 调价系数 Currency);
Create Table Z_标准设备下级表 (IID Counter Primary Key, 设备库ID Long, 主设备编码 Text(30), 数量 Currency, 调价系数 Currency, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 本地价 Currency, 本省价 Currency, 部颁价 Currency, 预算价 Currency, 出厂价 Currency, 合同价 Currency, 自定义价 Currency, 备注 Text(255), 附加编码 Text(30), 厂家 Text(100));
Create Table Z_标准工程量清单表 (编码 Text(30), 工程量清单库ID Long, 类别ID Long, 名称 Text(100), 项目特征 Memo, 单位 Text(20));
Create Table Z_标准工程量清单定额表 (IID Counter Primary Key, 工程量清单库ID Long, 清单编码 Text(30), 定额编号 Text(30) Not Null, 主定额 Bit, 转换系数 Currency);
-- 定额关联
Create Table R_定额材料表 (IID Counter Primary Key, 定额编号 Text(30), 小节ID Long, 定额库ID Long, 编码 Text(30), 数量 Currency, 关联主材 Long, 回收主材 Long, 回收数量 Currency, 索引 Long);
Create Table R_定额机械表 (IID Counter Primary Key, 定额编号 Text(30), 小节ID Long, 定额库ID Long, 编码 Text(30), 数量 Currency, 索引 Long);
Create Table R_定额仪器仪表表 (IID Counter Primary Key, 定额编号 Text(30), 小节ID Long, 定额库ID Long, 编码 Text(30), 数量 Currency, 索引 Long);
Create Table R_X定额材料表 (IID Counter Primary Key, 定额编号 Text(30), 小节ID Long, 定额库ID Long, 编码 Text(30), 数量 Currency, 关联主材 Long, 回收主材 Long, 回收数量 Currency, 类索引 Long, 组索引 Long, 选择 Bit, 索引 Long);
Create Table R_定额工程量清单表 (定额编号 Text(30), 定额库ID Long, 编码 Text(30));
-- 定额手册/章/节
Create Table T_定额手册名表 (IID Counter Primary Key, 名称 Text(255), 定额库ID Long, 手册序号 Long, 创建人ID Long, 备注 Memo, 数据1 LongBinary, 数据2 LongBinary);
Create Table T_定额手册章表 (IID Counter Primary Key, 手册ID Long, 章序号 Long, 名称 Text(255), 备注 Memo, 数据1 LongBinary, 数据2 LongBinary);
Create Table T_定额手册节表 (IID Counter Primary Key, 章ID Long, 节序号 Long, 小节序号 Long, 节名称 Text(255), 小节名称 Text(255), 起始编号 Text(30), 终止编号 Text(30), 工作内容 Memo, 备注 Memo, 数据1 LongBinary, 数据2 LongBinary, 数据3 LongBinary, 数据4 LongBinary);
-- 类别
Create Table T_材料主类表 (IID Counter Primary Key, 类别名称 Text(50), 排序 Long);
Create Table T_材料小类表 (IID Counter Primary Key, 类别名称 Text(50), 材料主类ID Long, 材料库ID Long);
Create Table T_设备类别表 (IID Counter Primary Key, 类别名称 Text(50), 设备库ID Long);
Create Table T_工程量清单类别表 (IID Counter Primary Key, 类别名称 Text(50));
Create Table T_工程主类名表 (主类ID Long, 主类名称 Text(50));
Create Table T_MaterialCallBack (值 Long, 类别 Text(50));
-- 费率与维护表
Create Table S_费率表 (IID Counter Primary Key, 费率库ID Long, 类别 Text(50), 名称 Text(100), 条件 Text(100), 基数 Text(50), 提示文字 Text(100), 费率值 Currency);
Create Table S_造价指标定额范围表 (IID Counter Primary Key, 类别 Text(20), 起始定额编号 Text(30), 终止定额编号 Text(30));
Create Table T_表三甲特殊取费定额范围表 (IID Counter Primary Key, 类别 Text(50), 起始定额编号 Text(30), 终止定额编号 Text(30));
Create Table F_引进费率库 (IID Counter Primary Key, 表格ID Long, 费率库ID Long, 费用名称 Text(100), 费率 Currency, 取费标志 Text(20), 立即数标志 Bit, 备注 Text(255));
Create Table T_系统表格 (表格ID Long, 表格名称 Text(50));
Create Table T_货币名称表 (IID Counter Primary Key, 外币名称 Text(50), 美元兑换费率 Currency, 人民币兑换费率 Currency, 备注 Text(255));
Create Table T_拆扩更系数表 (IID Counter Primary Key, 标志 Text(2), 起始编号 Text(30), 终止编号 Text(30), 人工系数 Currency, 机械系数 Currency, 材料系数 Currency, 仪器仪表系数 Currency, 说明 Text(255));
Create Table B_密码表 (IID Long Primary Key, 密码 Text(100));
-- 保存的查询：清单库的清单定额，带定额名称与单位（定额库1）
Create Procedure sp_Get清单定额 ([库ID] Long) As Select A.*,B.条目名称 As 定额名称,B.单位 From Z_标准工程量清单定额表 A Left Join Z_标准定额表 B On A.定额编号=B.定额编号 And B.定额库ID=1 Where A.工程量清单库ID=[库ID] Order By A.IID;
-- 初始数据：各库 IID=1（可编辑，非系统库）
Insert Into M_定额库名表 (IID,名称,系统标志,创建人ID,索引,备注) Values (1,'标准定额库',0,0,0,'');
Insert Into M_材料库名表 (IID,名称,系统标志) Values (1,'标准材料库',0);
Insert Into M_机械库名表 (IID,名称,系统标志) Values (1,'标准机械库',0);
Insert Into M_设备库名表 (IID,名称,系统标志) Values (1,'标准设备库',0);
Insert Into M_仪器仪表库名表 (IID,名称,系统标志) Values (1,'标准仪器仪表库',0);
Insert Into M_工程量清单库名表 (IID,名称,系统标志) Values (1,'标准工程量清单库',0);
-- 初始密码 888888，按 InputPasswordForm 比较的形式（Base64）保存；PasswordForm 对非 "888888" 的值也按 Base64 比较
Insert Into B_密码表 (IID,密码) Values (1,'ODg4ODg4');
-- 材料主类（与材料运杂费的基数同名）及材料库1的小类
Insert Into T_材料主类表 (IID,类别名称,排序) Values (1,'光缆',1);
Insert Into T_材料主类表 (IID,类别名称,排序) Values (2,'电缆',2);
Insert Into T_材料主类表 (IID,类别名称,排序) Values (3,'钢材及其他',3);
Insert Into T_材料主类表 (IID,类别名称,排序) Values (4,'塑料及塑料制品',4);
Insert Into T_材料主类表 (IID,类别名称,排序) Values (5,'木材及木制品',5);
Insert Into T_材料主类表 (IID,类别名称,排序) Values (6,'水泥及水泥制品',6);
Insert Into T_材料小类表 (类别名称,材料主类ID,材料库ID) Select 类别名称,IID,1 From T_材料主类表 Order By IID;
Insert Into T_MaterialCallBack (值,类别) Values (0,'不回收');
Insert Into T_MaterialCallBack (值,类别) Values (1,'回收');
Insert Into T_工程主类名表 (主类ID,主类名称) Values (1,'通信设备安装工程');
Insert Into T_工程主类名表 (主类ID,主类名称) Values (2,'通信线路工程');
Insert Into T_工程主类名表 (主类ID,主类名称) Values (3,'通信管道工程');
Insert Into T_系统表格 (表格ID,表格名称) Values (1,'表一');
Insert Into T_系统表格 (表格ID,表格名称) Values (2,'表二');
Insert Into T_系统表格 (表格ID,表格名称) Values (3,'表三');
Insert Into T_系统表格 (表格ID,表格名称) Values (4,'表四甲');
Insert Into T_系统表格 (表格ID,表格名称) Values (5,'表四乙');
Insert Into T_系统表格 (表格ID,表格名称) Values (6,'表五');
Insert Into T_货币名称表 (外币名称,美元兑换费率,人民币兑换费率,备注) Values ('美元',1,6.8,'');
-- IID=1 的行表示范围尚未初始化（CalCostMarkerRationForm 首次打开时写入默认范围）
Insert Into S_造价指标定额范围表 (IID,类别,起始定额编号,终止定额编号) Values (1,'管道','','');
-- 引进工程费率库（费率库1）；费率以百分数保存（ImportGridControl 显示为“值%”）
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'国外运输费',6,'FOB',0,'');
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'国外运输保险费',0.4,'FOB',0,'');
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'关税',10,'CIF人民币',0,'');
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'增值税',17,'CIF人民币',0,'');
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'外贸手续费',1.5,'CIF外币',0,'');
Insert Into F_引进费率库 (表格ID,费率库ID,费用名称,费率,取费标志,立即数标志,备注) Values (4,1,'银行财务费',0.5,'FOB',0,'');
-- 费率库1
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'人工费费率','技工费','','','技工单价(元/工日)',48);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'人工费费率','普工费','','','普工单价(元/工日)',19);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料采购代理服务费','','','',0);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运输保险费','','','',0.001);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','辅助材料费','','','通信设备安装工程',0.03);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','辅助材料费','','','电源设备安装工程',0.05);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','辅助材料费','','','通信线路工程',0.003);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','辅助材料费','','','通信管道工程',0.005);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料采购保管费','','','通信设备安装工程',0.01);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料采购保管费','','','通信线路工程',0.011);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料采购保管费','','','通信管道工程',0.03);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','光缆','',0.01);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','电缆','',0.015);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','钢材及其他','',0.036);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','塑料及塑料制品','',0.043);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','木材及木制品','',0.084);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','L≤100','水泥及水泥制品','',0.18);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','光缆','',0.011);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','电缆','',0.017);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','钢材及其他','',0.04);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','塑料及塑料制品','',0.048);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','木材及木制品','',0.094);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'材料费费率','材料运杂费','100<L≤200','水泥及水泥制品','',0.2);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'间接费费率','养老保险统筹基金','','','',0.2);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'间接费费率','职工失业保险费','','','',0.02);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'间接费费率','职工医疗保险费','','','',0.06);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'间接费费率','职工工伤保险费','','','',0.01);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'间接费费率','住房公积金','','','',0.0419);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'措施费费率','临时设施费','','','',0.05);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'措施费费率','夜间施工增加费','','','',0.03);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'措施费费率','水平距离二次倒运费','','','',0.01);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'措施费费率','施工现场检验试验费','','','',0.01);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'措施费费率','施工用水电蒸汽费','','','',0);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'预备费费率','预备费','01','','',0.03);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'预备费费率','预备费','02','','',0.04);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'预备费费率','预备费','03','','',0.05);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'人工机械调增量系数','高原地区','海拔2000m以上','','高原地区人工、机械调增',0.13);
Insert Into S_费率表 (费率库ID,类别,名称,条件,基数,提示文字,费率值) Values (1,'人工机械调增量系数','原始森林地区','','','原始森林地区人工、机械调增',0.3);
Create Table T_工程模板表 (IID Counter Primary Key, 名称 Text(255), 向导说明 Memo);
