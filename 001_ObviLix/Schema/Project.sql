-- 工程文件（CommonTable.ProjectHelper）的架构。Jet SQL，每条语句以 ";" 结尾。
Create Table B_单项工程基本信息表 (单项工程ID Long Primary Key, 工程名称 Text(255), 编制日期 DateTime);
Create Table P_显示表 (单项工程ID Long, 表格ID Long, 表 LongBinary);
Create Table V_变量表 (单项工程ID Long, 表格ID Long, 变量名称 Text(50), 值 Currency);
Create Table F_表五费用表 (单项工程ID Long, 合价 Currency, 不计入合计 Bit);
Create Table C_定额表 (单项工程ID Long, 定额名称 Text(255), 单位 Text(20), 计算数量 Currency, 索引 Long);
Create Table C_设备表 (单项工程ID Long, 名称 Text(100), 规格型号 Text(100), 单位 Text(20), 单价 Currency, 厂家 Text(100), 附加编码 Text(30), 安装类别ID Long, 数量 Currency, 合价 Currency, 主设备 Bit, 设备类别ID Long);
Create Table C_材料表 (单项工程ID Long, 名称 Text(100), 单位 Text(20), 单价 Currency, 厂家 Text(100), 附加编码 Text(30), 实际总数量 Currency, 合价 Currency, 主材 Bit, 材料类别ID Long, 局供数量 Currency, 局供合价 Currency, 自筹数量 Currency, 自筹合价 Currency, 利库数量 Currency, 利库合价 Currency);
