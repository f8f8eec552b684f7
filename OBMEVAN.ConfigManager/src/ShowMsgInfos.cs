/*
 * Supplies the interface's message texts by key from one static dictionary shared by all callers
 * in the process. Load seeds that dictionary with built-in Chinese texts. When the language file's
 * ShowMsgInfos node is available, Load replaces each text with the file's non-empty value, writes
 * back each key whose file value is missing or empty, and then saves once. GetInfo calls Load
 * itself, so callers need no set-up order. It answers from the dictionary; for a key Load does not
 * define, it asks the file and caches either the file value or the caller's default. Values with
 * {0}-style placeholders are returned unformatted.
 */
using System.Collections.Generic;
using System.Xml;

namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// 信息显示类,用于显示所有的提示,警告信息的显示
    /// </summary>
    public class ShowMsgInfos
    {
        #region 窗口标题

        #region 字典
        /// <summary>
        /// Holds every interface message by key. It is filled once by Load, and GetInfo adds keys
        /// it has not seen before, so its count only grows.
        /// </summary>
        private static Dictionary<string, string> m_dic = new Dictionary<string, string>();

        /// <summary>
        /// 加载国际化语言
        /// </summary>
        public static void Load()
        {
            // Load runs its body only while the dictionary is empty. After the first successful
            // call, or after GetInfo has cached any key, later calls do nothing, so changes to the
            // language file are not read again during this run.
            if (m_dic.Count == 0)
            {
                // These built-in Chinese texts are the defaults. Dictionary.Add throws
                // ArgumentException on a duplicate key, so each key below must appear only once or
                // Load fails partway through.
                m_dic.Add("Sadministrator", "超级管理员");
                // SError, SInformation, SQuese and SWarning hold the one-word texts for error,
                // prompt, consultation and warning, and SOK through SNo hold OK, cancel, yes and
                // no. A key is matched by its exact spelling, so renaming a key here also changes
                // which file entry overrides it.
                m_dic.Add("SError", "错误");
                m_dic.Add("SInformation", "提示");
                m_dic.Add("SQuese", "咨询");
                m_dic.Add("SWarning", "警告");
                m_dic.Add("SOK", "确定");
                m_dic.Add("SCancel", "取消");
                m_dic.Add("SYes", "是");
                m_dic.Add("SNo", "否");
                m_dic.Add("SSystem", "系统");
                m_dic.Add("SPatrol", "巡更");
                m_dic.Add("SReport", "报表");
                m_dic.Add("SExit", "退出");
                m_dic.Add("SSelf", "自己");
                m_dic.Add("SUser", "用户");
                m_dic.Add("SRole", "角色");
                // The dictionary uses the default string comparer, which is case-sensitive, so
                // GetInfo("snumber") misses this entry and falls through to the file lookup.
                m_dic.Add("SNumber", "编号");
                m_dic.Add("SName", "名称");
                m_dic.Add("SNormal", "正常");
                m_dic.Add("SDisabled", "禁用");
                m_dic.Add("SAlarm", "报警");
                m_dic.Add("SFirmware", "固件");
                m_dic.Add("SFirmwareVer", "固件版本");
                m_dic.Add("SDataBaseSet", "数据库设置");
                m_dic.Add("SSQLFile", "Sql Server文件");
                m_dic.Add("SFilePath", "文件路径");
                m_dic.Add("SFileFormat", "文件格式");
                m_dic.Add("SFirmwareFile", "固件文件");
                m_dic.Add("STargetFile", "目标文件");
                m_dic.Add("SCustomDate", "自定义日期");
                m_dic.Add("SStartDate", "开始日期");
                m_dic.Add("SEndDate", "结束日期");
                m_dic.Add("SStartTime", "开始时间");
                m_dic.Add("SEndTime", "结束时间");
                m_dic.Add("SPatrolTime", "巡更时间");
                m_dic.Add("SRestTime", "间隔时间");
                m_dic.Add("SIdleMinute", "休眠时间");
                m_dic.Add("SDeviceTime", "设备时间");
                m_dic.Add("SRouteTags", "地点序列");
                m_dic.Add("SIdentityNumber", "身份证号");
                m_dic.Add("SEmailFormat", "邮箱格式");
                m_dic.Add("SPatrolTask", "巡更任务");
                m_dic.Add("SPatrolRoute", "巡更路线");
                m_dic.Add("SPatrolPerson", "巡更人员");
                m_dic.Add("SRealUser", "实巡人员");
                m_dic.Add("SFingerID", "指纹编号");
                m_dic.Add("SFingerTemplate", "指纹模板");
                m_dic.Add("SPin", "人员编号");
                m_dic.Add("SFirstName", "姓名");
                m_dic.Add("SLastName", "姓氏");
                m_dic.Add("SCardNo", "卡号");
                m_dic.Add("SSex", "性别");
                m_dic.Add("SArea", "区域");
                m_dic.Add("SAllArea", "所有区域");
                m_dic.Add("SSupAreaName", "上级区域");
                m_dic.Add("SCenterArea", "总部");
                m_dic.Add("SDept", "部门");
                m_dic.Add("SSupDeptName", "上级部门");
                m_dic.Add("SCompanyName", "总公司");
                m_dic.Add("SAllRoute", "所有路线");
                m_dic.Add("SCurrentRoute", "当前路线");
                m_dic.Add("SRouteSite", "路线地点");
                m_dic.Add("SRouteEvent", "路线事件");
                m_dic.Add("SAllEvent", "所有事件");
                m_dic.Add("SDefaultEvent", "默认事件");
                m_dic.Add("SPatrolEquipment", "巡更设备");
                // SNoDev and the device entries after it are plain labels with no placeholders, so
                // they can be shown as returned.
                m_dic.Add("SNoDev", "没有设备");
                m_dic.Add("SDeviceID", "设备编号");
                m_dic.Add("SDeviceParam", "设备参数");
                m_dic.Add("SAttMachine", "考勤机");
                m_dic.Add("SAccMachine", "门禁机");
                m_dic.Add("SHaveScreen", "有屏");
                m_dic.Add("SNoScreen", "无屏");
                m_dic.Add("SSerialNumber", "序列号");
                m_dic.Add("SHoldTheLine", "保持不变");
                m_dic.Add("SNoConnected", "未连接");
                m_dic.Add("SInvalidCard", "无效卡");
                m_dic.Add("SNoCollocate", "未分配");
                m_dic.Add("SAddressCard", "地址卡");
                m_dic.Add("SEventCard", "事件卡");
                m_dic.Add("SPersonnalCard", "人员卡");
                m_dic.Add("SDataRecord", "数据记录");
                m_dic.Add("SRecordCount", "记录数量");
                m_dic.Add("SUserCount", "用户数量");
                m_dic.Add("STempCount", "指纹数量");
                m_dic.Add("STagCount", "地点数量");
                m_dic.Add("SEventCount", "事件数量");
                m_dic.Add("SAttendRecord", "移动考勤");
                m_dic.Add("SPatrolRecord", "巡更记录");
                m_dic.Add("SLogRecord", "出勤记录");
                m_dic.Add("SEventRecord", "事件记录");
                m_dic.Add("SExistsRecord", "已存在记录");
                m_dic.Add("SFailedRecord", "失败记录");
                // SVSMode names the verification setting, and the five entries after it are its
                // choices: fingerprint only, card only, card or fingerprint, card plus
                // fingerprint, and none.
                m_dic.Add("SVSMode", "验证方式");
                m_dic.Add("SVSModeFinger", "仅指纹");
                m_dic.Add("SVSModeCard", "仅卡");
                m_dic.Add("SVSModeCardOrFinger", "卡或指纹");
                m_dic.Add("SVSModeCardAndFinger", "卡 + 指纹");
                m_dic.Add("SVSModeNo", "无");
                m_dic.Add("SWhetherSelectEvent", "是否需要选择事件");
                m_dic.Add("SData", "日期");
                // Each of the twelve month keys maps to its month number followed by the character
                // for month; for example, SMarch gives "3月". The language file can override each
                // month separately.
                m_dic.Add("SJanuary", "1月");
                m_dic.Add("SFebruary", "2月");
                m_dic.Add("SMarch", "3月");
                m_dic.Add("SApril", "4月");
                m_dic.Add("SMay", "5月");
                m_dic.Add("SJune", "6月");
                m_dic.Add("SJuly", "7月");
                m_dic.Add("SAugust", "8月");
                m_dic.Add("SSeptember", "9月");
                m_dic.Add("SOctober", "10月");
                m_dic.Add("SNovember", "11月");
                m_dic.Add("SDecember", "12月");
                m_dic.Add("SSize", "大小");
                m_dic.Add("SValid", "有效");
                m_dic.Add("SRemark", "描述");
                m_dic.Add("SDetail", "详情");
                m_dic.Add("SLackPoint", "缺勤");
                m_dic.Add("SOverTime", "超时");
                m_dic.Add("SLeakPoint", "漏巡");
                m_dic.Add("SErrPoint", "错巡");
                m_dic.Add("SVSFailed", "验证失败");
                m_dic.Add("SQualified", "合格");
                m_dic.Add("SAll", "全部");
                m_dic.Add("SSite", "地点");
                m_dic.Add("SPersonnel", "人员");
                m_dic.Add("SEvent", "事件");
                m_dic.Add("SRoute", "路线");
                m_dic.Add("SRecord", "记录");
                m_dic.Add("SOther", "其他");
                // SMale and SFemale are the two values that go with the SSex label above.
                m_dic.Add("SMale", "男");
                m_dic.Add("SFemale", "女");
                m_dic.Add("SUnit", "条");
                m_dic.Add("SSuccess", "成功");
                m_dic.Add("SFail", "失败");
                m_dic.Add("SOperating", "操作");
                m_dic.Add("SLookData", "查看");
                // SUnSelect holds the invert-selection text, not a clear-selection text.
                m_dic.Add("SAllSelect", "全选");
                m_dic.Add("SUnSelect", "反选");
                m_dic.Add("SEnroll", "登记");
                m_dic.Add("SRead", "读卡");
                m_dic.Add("SStop", "停止");
                m_dic.Add("SGet", "获取");
                m_dic.Add("SSave", "保存");
                m_dic.Add("SSyncData", "同步");
                m_dic.Add("SMoveRightAll", "全部右移");
                m_dic.Add("SMoveRight", "右移");
                m_dic.Add("SInsertRight", "向右插入");
                m_dic.Add("SMoveLeft", "左移");
                m_dic.Add("SMoveLeftAll", "全部左移");
                m_dic.Add("SMoveUp", "上移");
                m_dic.Add("SMoveDown", "下移");
                m_dic.Add("SPrior", "上一步");
                m_dic.Add("SNext", "下一步");
                m_dic.Add("SHaved", "已存在");
                m_dic.Add("SDeleted", "已删除");

                // This group holds fingerprint-sensor and card enrollment prompts; SEnrollTemplate
                // tells the user to press a finger three times on the patrol device's sensor.
                m_dic.Add("SInstallSensorDriver", "请安装指纹仪驱动");
                m_dic.Add("SLogAddTemplate", "登记指纹");
                m_dic.Add("SEnrollTemplate", "请在巡更设备指纹仪上按三次手指");
                m_dic.Add("SFPBadRegister", "指纹模板错误，请重新登记");
                m_dic.Add("SFingerprintBad", "指纹模板错误，请立即联系开发人员");
                m_dic.Add("SLogAgainTemplate", "重新登记");
                m_dic.Add("SPleaseTemplateing", "请按指纹");
                m_dic.Add("STemplateHaved", "该指纹已登记");
                m_dic.Add("SLogCancelTemplate", "取消登记");
                m_dic.Add("SLogDelTemplate", "删除指纹");
                m_dic.Add("SEnrollCardNo", "登记卡号");
                m_dic.Add("SPleaseCarding", "请刷卡");
                m_dic.Add("SNoDeviceServer", "没有刷卡设备，读取失败");

                // These entries are fixed failure and status texts for device, file and firmware
                // operations, and none of them takes a placeholder.
                m_dic.Add("SUserStop", "用户终止");
                m_dic.Add("SOperationFailed", "操作失败");
                m_dic.Add("SOperationSuccess", "操作成功");
                m_dic.Add("SOperationFinish", "操作完成");
                m_dic.Add("SUnknownError", "未知错误");
                m_dic.Add("SDeviceNoInit", "设备未初始化");
                m_dic.Add("SConnectFailed", "设备连接失败");
                m_dic.Add("SDisconnectFailed", "断开设备连接失败");
                m_dic.Add("SDataLoadFailed", "数据加载失败");
                m_dic.Add("SEnrollCmdFailed", "登记命令执行失败");
                m_dic.Add("SSaveDataFailure", "保存数据失败");
                m_dic.Add("SReadDataFailed", "读取数据失败");
                m_dic.Add("SDataCheckFail", "数据检查失败");
                m_dic.Add("SOperationOverTime", "本次操作超时");
                m_dic.Add("SUnreturn", "命令没有回应");
                m_dic.Add("SFileNoExists", "文件不存在或损坏");
                m_dic.Add("SWrongFileName", "目标文件名错误");
                m_dic.Add("SOperationFirmwareFileFailed", "固件文件被损坏或者无效");
                m_dic.Add("SNoDeviceExists", "该设备未经同步操作");
                m_dic.Add("SNoDeviceRoute", "请为该设备同步路线");
                m_dic.Add("SFirmwareNoSupplyAbet", "固件暂未支持");
                m_dic.Add("SDeviceNotSupportFP", "该设备不支持指纹");
                m_dic.Add("SNoSyncTemplate", "不同步指纹信息到设备");
                m_dic.Add("SRestartDevice", "请重启设备");
                m_dic.Add("SNoValidSN", "注册码无效");
                m_dic.Add("SUserNotLogin", "用户未登陆");
                m_dic.Add("SSystemInit", "系统初始化");
                m_dic.Add("SInitSensorFailed", "初始化指纹仪失败");
                // SInitOK tells the user that initialization has finished and the software must be
                // restarted for it to take effect.
                m_dic.Add("SInitOK", "系统初始化完成,请重启软件以使之生效");

                // Login and password texts. The 4-18 length in SUserPasswordLength appears only in
                // the message text and is not checked by this class.
                m_dic.Add("SUserDisEnabled", "用户名已经被禁用,请联系管理员");
                m_dic.Add("SUserNameOrPasswdWrong", "用户名称或者密码错误");
                m_dic.Add("SUserNameOrPasswdNull", "用户名称或密码不能为空");
                m_dic.Add("SOldPasswdWrong", "旧密码不正确");
                m_dic.Add("SUserPasswordLength", "密码长度必须为4-18位");
                m_dic.Add("SPasswdWrongOrNull", "密码不一致或为空");
                m_dic.Add("SNewAndOldPasswdNotEquel", "新密码输入不一致");
                m_dic.Add("SPwdError", "新密码与确认密码不一致");

                // These input-checking texts cover a leading zero, non-integer input and input
                // that is too long. SInputIsOutOfLimit below takes the lower and upper bounds as
                // {0} and {1}, so formatting it with 1 and 99 gives "超出有效范围(1-99)".
                m_dic.Add("SHeadNumberCannotZero", "首数字不能为0");
                m_dic.Add("SIsNotIntNumber", "不是有效的整数");
                m_dic.Add("SInputIsOutLen", "输入超出有效长度");
                // Entries holding {0} or {1} are format patterns. Callers fill them with
                // string.Format, so a translation must keep the same placeholders or formatting
                // will throw or drop values.
                m_dic.Add("SInputIsOutOfLimit", "超出有效范围({0}-{1})");
                // SNumberInputError asks the user to switch from full-width to half-width input,
                // and the float entries after it describe each way a decimal entry can be
                // rejected.
                m_dic.Add("SNumberInputError", "不支持全角输入法,请把输入法切换为半角输入");
                m_dic.Add("SFloatInputFormatError", "非法输入，只能输入数字,小数点");
                m_dic.Add("SNumberInputFormatError", "非法输入，只能输入数字");
                m_dic.Add("SFloatInputIsContainsDot", "已经输入小数点");
                m_dic.Add("SFloatInputDotIsFirst", "小数点不能在第一位");
                m_dic.Add("SFloatInputDot", "请输入小数点");
                m_dic.Add("SBackDB", "数据库备份");
                m_dic.Add("SBackData", "开始备份");
                // SBackPath takes the backup path as {0}; formatting it with C:\bak gives
                // "备份路径为:C:\bak".
                m_dic.Add("SBackPath", "备份路径为:{0}");

                m_dic.Add("SdataBackupPathNull", "数据库备份路径不能为空");
                m_dic.Add("SFirstIsIntegerNotBack", "数据库名称以数字开头，不能备份");
                m_dic.Add("SDBConnectionStringNull", "数据库连接参数不能为空");
                m_dic.Add("SDataError", "数据库参数错误");
                m_dic.Add("SOpenConnectionFalse", "数据库链接打开失败");
                m_dic.Add("SDataNoTables", "数据库里没有相关的表");
                m_dic.Add("SDBFileNotExist", "原数据库不存在，无法备份");
                m_dic.Add("SIsCreateDataBase", "原数据库不存在，是否创建数据库");
                m_dic.Add("SIsCreateDataTable", "原数据库中不存在数据表，是否创建数据表");
                m_dic.Add("SCreateDataBaseFailed", "创建数据库失败");
                m_dic.Add("SCreateDataTableFailed", "创建数据表失败");
                m_dic.Add("SSQLFileNotExist", "SQL文件不存在");
                // SErrorInformation takes the failure reason as {0} and shows it after the apology
                // text; SNotPath below takes the path that was not found.
                m_dic.Add("SErrorInformation", "对不起，操作失败，可能原因:{0}");
                m_dic.Add("SNotLocalDB", "数据库不是本机数据库");
                m_dic.Add("SRestoreDB", "数据库还原");
                m_dic.Add("SRestoreDBFileWrong", "还原数据库文件选择错误,正在使用，不能还原");
                m_dic.Add("SRestoreDBPathNull", "数据库还原路径不能为空");
                m_dic.Add("SNotPath", "该路径{0}不存在");
                // SDBPathNotNull holds the message that a path must not contain spaces.
                m_dic.Add("SNotChinese", "路径中不能含有中文");
                m_dic.Add("SDBPathNotNull", "路径中不能含有空格");
                m_dic.Add("SDBPathNotRoot", "目标路径不能是根目录");

                m_dic.Add("SExportFilePath", "导出文件保存路径");

                // General data-state texts; none of the entries from here through
                // SStartEndTimeSamed takes a placeholder.
                m_dic.Add("SCannotNull", "数据不能为空");
                m_dic.Add("SIsOldData", "与原数据一致");
                m_dic.Add("SSearchNull", "没有符合条件的数据");
                m_dic.Add("SNoData", "没有要处理的记录");
                m_dic.Add("SNoRoute", "没有巡更路线，请先设置巡更路线");
                m_dic.Add("SNoUploadData", "没有需要同步的信息");
                m_dic.Add("SNoSelected", "没有选中任何选项");
                m_dic.Add("SNoSelectedRecord", "没有选中任何记录");
                m_dic.Add("SNoDataEdit", "没有编辑的对象");
                m_dic.Add("SOnlySelectOneData", "进行该操作只能选择一条记录");
                m_dic.Add("SSelectBatchAddPersonnel", "批量添加人员需要选择一个人员作为复制的对象");
                m_dic.Add("SNoFixDateTime", "没有合适的日期时间，本次操作失败");
                m_dic.Add("SCannotEditTimed", "不能编辑当前时间之前的记录");
                // SIntervalLess says the gap between start time and end time must be at least the
                // per-round time limit.
                m_dic.Add("SIntervalLess", "开始时间与结束时间的间隔应大于等于每圈限时");
                m_dic.Add("SStartEndTimeSamed", "开始时间不能等于结束时间");

                // Selection and deletion texts for records, areas and departments. They are fixed
                // strings except SWaitForm_FormClosing and SRoundMin, which take a number of
                // seconds or minutes as {0}; SRoundMin with 15 gives "限时 15 分钟".
                m_dic.Add("SSelectEditObject", "请选择需要编辑的对象");
                m_dic.Add("SSelectEditData", "请选择需要编辑的记录");
                m_dic.Add("SSelectDeleteObject", "请选择需要删除的对象");
                m_dic.Add("SSelectDeleteData", "请选择需要删除的记录");
                m_dic.Add("SSelectImportData", "请选择需要导入的数据列");
                m_dic.Add("SSetImportColumnSet", "请设置好数据导入关系");
                m_dic.Add("SSelectDeleteArea", "请选择需要删除的区域");
                m_dic.Add("SCannotDelRootArea", "不能删除根区域");
                m_dic.Add("SDelLowerArea", "请先删除该区域的下级区域");
                m_dic.Add("SAreaHasTag", "该区域还有地点，不能删除");
                m_dic.Add("SChooseEditDept", "请选择需要编辑的部门");
                m_dic.Add("SCannotDelRootDept", "不能删除根部门");
                m_dic.Add("SDelLowerDept", "请先删除该部门的下级部门");
                m_dic.Add("SpresencePersonnel", "该部门还有人员，不能删除");
                m_dic.Add("SUsingInOther", "其他数据记录正在使用，不能删除");
                m_dic.Add("SWaiting", "请稍等，还有任务没有执行完毕");
                m_dic.Add("SWaitForm_FormClosing", "窗口将在{0}秒后自动关闭");
                m_dic.Add("SRoundMin", "限时 {0} 分钟");

                // These templates take a noun as {0}. For example,
                // string.Format(GetInfo("SAddData"), GetInfo("SUser")) gives "新增用户" while neither
                // key is overridden by the language file.
                m_dic.Add("SAddData", "新增{0}");
                m_dic.Add("SEditData", "编辑{0}");
                m_dic.Add("SDelData", "删除{0}");
                m_dic.Add("SCannotDelete", "不能删除{0}");
                m_dic.Add("SCannotEdit", "不能编辑{0}");
                m_dic.Add("SCannotIsNull", "{0}不能为空");
                m_dic.Add("SNoneData", "没有{0}数据");
                m_dic.Add("SDataHaved", "该{0}已存在");
                m_dic.Add("SNoHaved", "该{0}不存在");
                m_dic.Add("SPleaseInput", "请输入{0}");
                m_dic.Add("SPleaseSelect", "请选择{0}");
                m_dic.Add("SPleaseSelectAnother", "请重新选择{0}");
                m_dic.Add("SDataWrong", "{0}不正确");
                m_dic.Add("SGetDataError", "获取{0}出错");
                // SNotGreaterThan and SIsLessThan take the checked value as {0} and the limit as
                // {1}; with 5 and 3, SNotGreaterThan gives "5应小于等于3".
                m_dic.Add("SNotGreaterThan", "{0}应小于等于{1}");
                m_dic.Add("SIsLessThan", "{0}应小于{1}");
                m_dic.Add("SEnrollDataFailed", "登记{0}失败");
                m_dic.Add("SUpdateDataFailed", "升级{0}失败");
                m_dic.Add("SUpdateDataSuccessed", "升级{0}成功");
                m_dic.Add("SSaveDataFailed", "保存{0}失败");
                m_dic.Add("SSaveDataSuccessed", "保存{0}成功");
                // The upload, download and delete groups each follow the sequence start, progress,
                // success, failure, finish and end. Only the start and end texts have no {0}.
                m_dic.Add("SUploadDataStart", "同步数据到设备开始");
                m_dic.Add("SUploadingData", "正在同步{0}...");
                m_dic.Add("SUploadDataSuccessed", "同步{0}成功");
                m_dic.Add("SUploadDataFailed", "同步{0}失败");
                m_dic.Add("SUploadDataFinish", "同步{0}完成");
                m_dic.Add("SUploadDataEnd", "同步数据到设备结束");
                m_dic.Add("SDownloadDataStart", "获取设备数据开始");
                m_dic.Add("SDownloadingData", "正在获取{0}...");
                m_dic.Add("SDownloadDataSuccessed", "获取{0}成功");
                m_dic.Add("SDownloadDataFailed", "获取{0}失败");
                m_dic.Add("SDownloadDataFinish", "获取{0}完成");
                m_dic.Add("SDownloadDataEnd", "获取设备数据结束");
                m_dic.Add("SDeleteDataStart", "删除设备数据开始");
                m_dic.Add("SDeleteingData", "正在删除{0}...");
                m_dic.Add("SDeleteDataSuccessed", "删除{0}成功");
                m_dic.Add("SDeleteDataFailed", "删除{0}失败");
                m_dic.Add("SDeleteDataFinish", "删除{0}完成");
                m_dic.Add("SDeleteDataEnd", "删除设备数据结束");
                m_dic.Add("SLoadDataToMemoFailed", "加载数据到内存失败");
                m_dic.Add("SLoadDataToMemoSuccessed", "加载数据到内存成功");
                // Running-state texts here pair with completion texts, such as SMatchingTask with
                // SMatchTaskFinish, and none of them takes a placeholder.
                m_dic.Add("SPleaseWaiting", "正在处理，请稍候...");
                m_dic.Add("SConnectingDevice", "正在连接设备...");
                m_dic.Add("SConnectSuccess", "设备连接成功");
                m_dic.Add("SDisconnectSuccessed", "断开设备连接成功");
                m_dic.Add("SUploadingFirmware", "升级固件，请稍候...");
                m_dic.Add("SRebootDevice", "正在重启设备");
                m_dic.Add("SSavingData", "正在保存数据...");
                m_dic.Add("SSaveDataFinish", "保存数据完成");
                m_dic.Add("SMatchingTask", "正在匹配巡更任务...");
                m_dic.Add("SMatchTaskFinish", "匹配巡更任务完成");
                m_dic.Add("SIningData", "正在数据初始化...");
                m_dic.Add("SIniDataFinish", "数据初始化完成");
                m_dic.Add("SAssayingRecord", "正在分析数据记录...");
                m_dic.Add("SAssayRecordFinish", "分析数据记录完成");
                m_dic.Add("SUpdateDb", "数据库正在升级，请稍候...");
                m_dic.Add("SUpdateDbFinish", "数据库升级完成");

                // These are yes-or-no questions. SSqlServerDataback and SSqlServerDataRestore
                // state that backup and restore work only on the local database before asking
                // whether to continue.
                m_dic.Add("SCancelSystem", "是否注销系统");
                m_dic.Add("SExitSystem", "是否退出系统");
                m_dic.Add("SClearSystemTable", "初始化系统时, 将清除所选表的数据, 要继续吗");
                m_dic.Add("SOperationSuccessRestart", "操作成功，是否重启软件以使之生效");
                m_dic.Add("SSqlServerDataback", "Microsoft SQL Server 备份只能备份本机数据库，确认继续吗");
                m_dic.Add("SSqlServerDataRestore", "Microsoft SQL Server 还原只能还原本机数据库，确认继续吗");
                m_dic.Add("SIsDeletePatrolRecord", "确定要删除巡更记录吗");
                m_dic.Add("SIsDeleteSelObject", "确定要删除选定的对象吗");
                m_dic.Add("SISDeleteSelData", "确定要删除选定的数据吗");
                m_dic.Add("SIsDeleteSelRecord", "确定要删除选定的记录吗");
                m_dic.Add("SISDeleteCurRecord", "确定要删除当前记录吗");
                m_dic.Add("SIsSaveCurrentTask", "确定要保存当前任务吗");
                m_dic.Add("SIsUpdateDataBase", "确定要保存当前数据吗");
                m_dic.Add("SIsUpdateFirmware", "确定需要升级固件吗");
                m_dic.Add("SIsDeleteSelTermRecord", "确定要清除所选条件的数据记录吗");
                m_dic.Add("SIsDeleteAllRecord", "确定要清空该数据表所有数据记录吗");
                m_dic.Add("STask", "任务");
                m_dic.Add("SLine", "连线");
                m_dic.Add("SGrouping", "分组");
                m_dic.Add("SExport", "导出");
                m_dic.Add("SPrint", "打印");
                // SOutputDetail takes an action word as {0}; formatting it with GetInfo("SExport")
                // gives "是否导出明细数据".
                m_dic.Add("SOutputDetail", "是否{0}明细数据");
                m_dic.Add("SPrintMachineErr", "没有可用的打印机");
                m_dic.Add("SNoLoadMap", "未加载地图");
                m_dic.Add("SMorePoint", "多巡");
                m_dic.Add("SRepPatrol", "重复巡更");
                // The three interval modes and four ordering modes here are option labels.
                // SAvgIntervalIsZero and SAloneIntervalIsZero ask whether to switch to the
                // no-limit mode when the limit is 0 or the route has only one site.
                m_dic.Add("SIntervalNoLimit", "间隔无限制");
                m_dic.Add("SIntervalAverage", "间隔平均化");
                m_dic.Add("SIntervalCustom", "自定义间隔");
                m_dic.Add("SAllNotSort", "全部无序");
                m_dic.Add("SExcepFirst", "除首点外无序");
                m_dic.Add("SExcepLast", "除末点外无序");
                m_dic.Add("SExcepFirstAndLast", "除首末点外无序");
                m_dic.Add("SAvgIntervalIsZero", "限时为0或只有一个地点，不能平均间隔，是否改为间隔无限制");
                m_dic.Add("SAloneIntervalIsZero", "限时为0或只有一个地点，不能自定义间隔，是否改为间隔无限制");
                // SAloneErrorOverflow takes the site as {0} and the allowed range as {1} and {2};
                // with "A", 0 and 10 it reads "地点A的误差超出范围(0-10)，是否改为最大值".
                m_dic.Add("SAloneErrorOverflow", "地点{0}的误差超出范围({1}-{2})，是否改为最大值");
                m_dic.Add("SSiteTogether", "选中的地点必须相邻");
                // The placeholders appear out of order in this text. The first format argument is
                // the route's shortest task duration, which is shown last, and the second is the
                // round limit, so string.Format(text, 30, 45) gives
                // "限时(45分钟)不能大于该路线最短的任务时长(30分钟)". A translation must keep each number with its own
                // index.
                m_dic.Add("SRoundGreater", "限时({1}分钟)不能大于该路线最短的任务时长({0}分钟)");
                // SSumGreater uses the same reversed order: {1} is the sum of the errors and {0}
                // is the shortest task interval.
                m_dic.Add("SSumGreater", "前后误差之和({1}分钟)必须小于该路线最短的任务间隔({0}分钟)");
                m_dic.Add("SIntervalGreater", "间隔时间必须大于前后误差之和({0}分钟)");
                m_dic.Add("SCannotContainsTaskedTime", "该时间段与已有任务重叠");
                m_dic.Add("SDateFormat", "日期格式");
                m_dic.Add("SSiteVSPerson", "巡更地点人员验证");
                m_dic.Add("SRouteCount", "路线数量");
                // SRecordOverFlow takes the item name, the count and the device capacity in that
                // order; with "用户", 1200 and 1000 it gives "用户数量(1200)超出设备容量(1000)".
                m_dic.Add("SRecordOverFlow", "{0}数量({1})超出设备容量({2})");
                m_dic.Add("SSaveingData", "正在保存{0}...");
                m_dic.Add("SUploadDateTimeSuccessed", "同步设备时间成功");

                // If the ShowMsgInfos node is not available, the built-in Chinese texts stay in
                // use and nothing is written back.
                XmlNode showMsgInfosRoot = initLang.GetRootNode("ShowMsgInfos");
                // If an initLang call throws after the defaults were added, the dictionary is
                // already non-empty. Later Load calls then skip the whole body, so only the
                // built-in texts and keys cached by GetInfo are served.
                if (showMsgInfosRoot != null)
                {
                    // Results go into a separate dictionary because changing m_dic while the
                    // foreach below is enumerating it would throw InvalidOperationException.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    string tempvalue;
                    foreach (KeyValuePair<string, string> v in m_dic)
                    {
                        // Each default key is looked up by name under the ShowMsgInfos node. Keys
                        // that exist only in the file are not read here; GetInfo picks them up one
                        // at a time when they are first requested.
                        tempvalue = initLang.GetAddNodeValueByName(v.Key, showMsgInfosRoot);
                        // A non-empty value from the language file replaces the built-in text. A
                        // missing or empty value keeps the default and writes it into the file, so
                        // the file ends up listing every key for translators.
                        if (!string.IsNullOrEmpty(tempvalue))
                        {
                            // dic.Add cannot meet a duplicate here, because the keys come from
                            // m_dic, which holds each key once.
                            dic.Add(v.Key, tempvalue);
                        }
                        else
                        {
                            dic.Add(v.Key, v.Value);
                            // The default text, not an empty string, is written, so afterwards the
                            // file shows the text currently in use for that key.
                            initLang.SetAddNodeValue(v.Key, v.Value, showMsgInfosRoot);
                        }
                    }
                    // The file is saved once, after all missing keys have been added, rather than
                    // once per key.
                    initLang.Save();

                    // dic holds exactly the same keys as m_dic, so this loop only replaces values
                    // and leaves the number of entries unchanged.
                    foreach (KeyValuePair<string, string> v in dic)
                    {
                        // The indexer overwrites existing keys. Enumeration of m_dic has already
                        // finished at this point, so changing it here is allowed.
                        m_dic[v.Key] = v.Value;
                    }
                }

            }
        }
        #endregion

        #region 单语提示
        /// <summary>
        /// 获取提示信息
        /// </summary>
        private static string GetInfo(string key, string defalutValue)
        {
            // Fills the dictionary first so that built-in keys are served from memory. Only keys
            // that Load does not define reach the file lookup below.
            Load();
            // After Load, this check succeeds for each built-in key and for each key cached by an
            // earlier call.
            if (m_dic.ContainsKey(key))
            {
                return m_dic[key];
            }

            // The node is fetched again on each cache miss; it is not kept from Load.
            XmlNode showMsgInfosRoot = initLang.GetRootNode("ShowMsgInfos");
            if (showMsgInfosRoot != null)
            {
                string value = initLang.GetAddNodeValueByName(key, showMsgInfosRoot);
                // An empty value counts as absent, so an entry left blank in the file falls
                // through to the default path below.
                if (!string.IsNullOrEmpty(value))
                {
                    // A key that Load does not define but the language file does is cached here,
                    // so later calls skip the file lookup.
                    m_dic.Add(key, value);
                    return value;
                }

                // An unknown key is cached with the caller's default and also added to the
                // language file, so it can be translated later. The next lookup returns the cached
                // default without writing to the file again.
                m_dic.Add(key, defalutValue);
                // Each new unknown key causes its own Save, unlike Load, which saves once for all
                // keys.
                initLang.SetAddNodeValue(key, defalutValue, showMsgInfosRoot);
                initLang.Save();
            }
            // The log line is written on every call that misses the cache. That includes calls
            // made when the ShowMsgInfos node is not available, in which case nothing is cached
            // and each call for that key reaches this line again.
            SysLogServer.WriteLog("function GetInfo finish", true);
            // Both miss paths end here. When the node was available, the returned default equals
            // the value just cached, so a later call for this key returns the same text from the
            // dictionary.
            return defalutValue;
        }

        /// <summary>
        /// The default text is empty, so an unknown key returns "" and records an empty entry in
        /// the language file. On a later run, that empty file value does not count as a
        /// translation.
        /// </summary>
        public static string GetInfo(string key)
        {
            // For example, GetInfo("SOK") returns "确定", or the language file's value for SOK if
            // Load found a non-empty one.
            return GetInfo(key, "");
        }
        #endregion

        #endregion
    }
}
