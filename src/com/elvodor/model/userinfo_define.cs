/*
 * Declares the fixed numeric codes that protobuf-net serializes for command identifiers, command
 * results, an external flag, and mail state and kind. Each enum has a ProtoContract name, and each
 * member has a ProtoEnum whose Name and Value repeat the C# member name and constant, so the
 * number sent and the number held in memory are the same. Only the number is written into the
 * binary message; the Name strings label values in schema output. Any code that reads or writes
 * these values depends on the numbers staying fixed, so members can be appended but must not be
 * renumbered or reused.
 */
namespace com.elvodor.model
{
	using ProtoBuf;
 
/// <summary>
/// Numbers the commands as a dense run from 0 to 92 with no gaps. Apart from cmd_empty, the names
/// come in pairs that share a stem. In each pair the _r member takes an odd value and its _a
/// partner takes the next even value, for example cmd_login_r = 3 and cmd_login_a = 4. So in every
/// pair the _a value is the _r value plus one, and adding new pairs in the same odd-then-even order
/// keeps that rule.
/// </summary>
[ProtoBuf.ProtoContract (Name = (@"Command_ID"))]
public enum Command_ID
{
/// <summary>
/// Zero is what a new Command_ID field or default(Command_ID) holds, so a value that was never
/// assigned reads as cmd_empty rather than as any real command.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"cmd_empty"), Value = 0)]
cmd_empty = 0, 
/// <summary>
/// Pairs start here at 1. With cmd_empty holding 0, the pair at position k in the list takes the
/// values 2k-1 and 2k. So cmd_reg is pair 1 with (1, 2), cmd_login is pair 2 with (3, 4), and
/// cmd_time_task_finish is pair 46 with (91, 92).
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"cmd_reg_r"), Value = 1)]
cmd_reg_r = 1, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_reg_a"), Value = 2)]
cmd_reg_a = 2, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_login_r"), Value = 3)]
cmd_login_r = 3, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_login_a"), Value = 4)]
cmd_login_a = 4, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_purchase_r"), Value = 5)]
cmd_purchase_r = 5, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_purchase_a"), Value = 6)]
cmd_purchase_a = 6, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_crystal_r"), Value = 7)]
cmd_crystal_r = 7, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_crystal_a"), Value = 8)]
cmd_crystal_a = 8, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_rank_r"), Value = 9)]
cmd_rank_r = 9, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_rank_a"), Value = 10)]
cmd_rank_a = 10, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_score_update_r"), Value = 11)]
cmd_score_update_r = 11, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_score_update_a"), Value = 12)]
cmd_score_update_a = 12, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_invite_r"), Value = 13)]
cmd_friend_invite_r = 13, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_invite_a"), Value = 14)]
cmd_friend_invite_a = 14, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_username_r"), Value = 15)]
cmd_update_username_r = 15, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_username_a"), Value = 16)]
cmd_update_username_a = 16, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_user_bin_r"), Value = 17)]
cmd_update_user_bin_r = 17, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_user_bin_a"), Value = 18)]
cmd_update_user_bin_a = 18, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_icon_r"), Value = 19)]
cmd_update_icon_r = 19, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_icon_a"), Value = 20)]
cmd_update_icon_a = 20, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_use_item_r"), Value = 21)]
cmd_use_item_r = 21, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_use_item_a"), Value = 22)]
cmd_use_item_a = 22, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friends_list_r"), Value = 23)]
cmd_friends_list_r = 23, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friends_list_a"), Value = 24)]
cmd_friends_list_a = 24, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_userinfo_r"), Value = 25)]
cmd_userinfo_r = 25, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_userinfo_a"), Value = 26)]
cmd_userinfo_a = 26, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_recommand_r"), Value = 27)]
cmd_friend_recommand_r = 27, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_recommand_a"), Value = 28)]
cmd_friend_recommand_a = 28, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_maillist_r"), Value = 29)]
cmd_maillist_r = 29, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_maillist_a"), Value = 30)]
cmd_maillist_a = 30, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_mail_read_r"), Value = 31)]
cmd_mail_read_r = 31, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_mail_read_a"), Value = 32)]
cmd_mail_read_a = 32, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_mail_del_r"), Value = 33)]
cmd_mail_del_r = 33, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_mail_del_a"), Value = 34)]
cmd_mail_del_a = 34, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_daily_sign_r"), Value = 35)]
cmd_daily_sign_r = 35, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_daily_sign_a"), Value = 36)]
cmd_daily_sign_a = 36, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_enterlevel_r"), Value = 37)]
cmd_enterlevel_r = 37, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_enterlevel_a"), Value = 38)]
cmd_enterlevel_a = 38, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_endlevel_r"), Value = 39)]
cmd_endlevel_r = 39, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_endlevel_a"), Value = 40)]
cmd_endlevel_a = 40, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_achievement_r"), Value = 41)]
cmd_achievement_r = 41, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_achievement_a"), Value = 42)]
cmd_achievement_a = 42, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_daily_task_r"), Value = 43)]
cmd_daily_task_r = 43, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_daily_task_a"), Value = 44)]
cmd_daily_task_a = 44, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_revive_r"), Value = 45)]
cmd_revive_r = 45, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_revive_a"), Value = 46)]
cmd_revive_a = 46, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_strlength_recover_r"), Value = 47)]
cmd_strlength_recover_r = 47, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_strlength_recover_a"), Value = 48)]
cmd_strlength_recover_a = 48, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_arena_chapter_finish_r"), Value = 49)]
cmd_arena_chapter_finish_r = 49, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_arena_chapter_finish_a"), Value = 50)]
cmd_arena_chapter_finish_a = 50, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_equip_update_r"), Value = 51)]
cmd_equip_update_r = 51, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_equip_update_a"), Value = 52)]
cmd_equip_update_a = 52, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_del_r"), Value = 53)]
cmd_friend_del_r = 53, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_del_a"), Value = 54)]
cmd_friend_del_a = 54, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_interactive_r"), Value = 55)]
cmd_friend_interactive_r = 55, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_interactive_a"), Value = 56)]
cmd_friend_interactive_a = 56, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_player_assist_list_r"), Value = 57)]
cmd_player_assist_list_r = 57, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_player_assist_list_a"), Value = 58)]
cmd_player_assist_list_a = 58, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_buy_goods_r"), Value = 59)]
cmd_buy_goods_r = 59, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_buy_goods_a"), Value = 60)]
cmd_buy_goods_a = 60, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_ext_store_r"), Value = 61)]
cmd_update_ext_store_r = 61, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_ext_store_a"), Value = 62)]
cmd_update_ext_store_a = 62, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_get_ext_store_r"), Value = 63)]
cmd_get_ext_store_r = 63, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_get_ext_store_a"), Value = 64)]
cmd_get_ext_store_a = 64, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_merge_ext_store_r"), Value = 65)]
cmd_merge_ext_store_r = 65, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_merge_ext_store_a"), Value = 66)]
cmd_merge_ext_store_a = 66, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_trans_r"), Value = 67)]
cmd_update_trans_r = 67, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_trans_a"), Value = 68)]
cmd_update_trans_a = 68, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_activity_interactive_r"), Value = 69)]
cmd_activity_interactive_r = 69, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_activity_interactive_a"), Value = 70)]
cmd_activity_interactive_a = 70, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_sell_item_r"), Value = 71)]
cmd_sell_item_r = 71, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_sell_item_a"), Value = 72)]
cmd_sell_item_a = 72, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_move_item_r"), Value = 73)]
cmd_move_item_r = 73, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_move_item_a"), Value = 74)]
cmd_move_item_a = 74, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_rebind_id_r"), Value = 75)]
cmd_rebind_id_r = 75, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_rebind_id_a"), Value = 76)]
cmd_rebind_id_a = 76, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_player_setting_r"), Value = 77)]
cmd_update_player_setting_r = 77, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_player_setting_a"), Value = 78)]
cmd_update_player_setting_a = 78, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_compose_r"), Value = 79)]
cmd_item_compose_r = 79, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_compose_a"), Value = 80)]
cmd_item_compose_a = 80, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_finish_now_r"), Value = 81)]
cmd_finish_now_r = 81, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_finish_now_a"), Value = 82)]
cmd_finish_now_a = 82, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_unlock_level_r"), Value = 83)]
cmd_unlock_level_r = 83, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_unlock_level_a"), Value = 84)]
cmd_unlock_level_a = 84, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_lottory_r"), Value = 85)]
cmd_lottory_r = 85, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_lottory_a"), Value = 86)]
cmd_lottory_a = 86, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_conversion_code_r"), Value = 87)]
cmd_conversion_code_r = 87, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_conversion_code_a"), Value = 88)]
cmd_conversion_code_a = 88, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_item_pos_r"), Value = 89)]
cmd_update_item_pos_r = 89, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_item_pos_a"), Value = 90)]
cmd_update_item_pos_a = 90, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_time_task_finish_r"), Value = 91)]
cmd_time_task_finish_r = 91, 
/// <summary>
/// This is the highest command number, so a new pair would take 93 and 94. Because this member is
/// currently last and has no trailing comma, one must be added here before anything is appended.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"cmd_time_task_finish_a"), Value = 92)]
cmd_time_task_finish_a = 92
}

/// <summary>
/// Outcome codes numbered densely from 0 to 47, with single members rather than pairs. The numbers
/// overlap with Command_ID: the integer 3 is cmd_login_r as a Command_ID but cmd_parameter_error as
/// a Command_Result, so a raw integer has meaning only once it is cast to the right enum. The C#
/// member name and the ProtoEnum Name are separate literals, so renaming one does not rename the
/// other, and neither change alters the number sent.
/// </summary>
[ProtoBuf.ProtoContract (Name = (@"Command_Result"))]
public enum Command_Result
{
/// <summary>
/// Zero is the success code, so default(Command_Result) and any result field left unset both read
/// as cmd_no_error. A failure path must assign a nonzero member explicitly, or the outcome will
/// look like success.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"cmd_no_error"), Value = 0)]
cmd_no_error = 0, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_auth_error"), Value = 1)]
cmd_auth_error = 1, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_user_not_found"), Value = 2)]
cmd_user_not_found = 2, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_parameter_error"), Value = 3)]
cmd_parameter_error = 3, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_not_exist"), Value = 4)]
cmd_item_not_exist = 4, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_add_alread"), Value = 5)]
cmd_friend_add_alread = 5, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_mail_not_exist"), Value = 6)]
cmd_mail_not_exist = 6, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_today_has_signed"), Value = 7)]
cmd_today_has_signed = 7, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_strlength_not_enough"), Value = 8)]
cmd_strlength_not_enough = 8, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_coins_not_enough"), Value = 9)]
cmd_coins_not_enough = 9, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_crystal_not_enough"), Value = 10)]
cmd_crystal_not_enough = 10, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_arena_score_not_enough"), Value = 11)]
cmd_arena_score_not_enough = 11, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_achievement_finished_alread"), Value = 12)]
cmd_achievement_finished_alread = 12, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_task_finished_alread"), Value = 13)]
cmd_task_finished_alread = 13, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_level_not_found"), Value = 14)]
cmd_level_not_found = 14, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_revive_count_max"), Value = 15)]
cmd_revive_count_max = 15, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_revive_count_error"), Value = 16)]
cmd_revive_count_error = 16, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_strlengthrecover_count_max"), Value = 17)]
cmd_strlengthrecover_count_max = 17, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_strlengthrecover_count_error"), Value = 18)]
cmd_strlengthrecover_count_error = 18, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_count_max"), Value = 19)]
cmd_friend_count_max = 19, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_not_found"), Value = 20)]
cmd_friend_not_found = 20, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_interactive_send_max"), Value = 21)]
cmd_interactive_send_max = 21, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_interactive_accept_max"), Value = 22)]
cmd_interactive_accept_max = 22, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_interactive_alread"), Value = 23)]
cmd_interactive_alread = 23, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_invite_alread"), Value = 24)]
cmd_friend_invite_alread = 24, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_assist_count_max"), Value = 25)]
cmd_assist_count_max = 25, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_assist_CD"), Value = 26)]
cmd_assist_CD = 26, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_shield_count_not_enough"), Value = 27)]
cmd_shield_count_not_enough = 27, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_lastlevel_not_unlock"), Value = 28)]
cmd_lastlevel_not_unlock = 28, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_update_required"), Value = 29)]
cmd_update_required = 29, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_sell_error"), Value = 30)]
cmd_item_sell_error = 30, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_move_error"), Value = 31)]
cmd_item_move_error = 31, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_bag_full"), Value = 32)]
cmd_bag_full = 32, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_compose_error"), Value = 33)]
cmd_item_compose_error = 33, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_finish_now_not_in_cd"), Value = 34)]
cmd_finish_now_not_in_cd = 34, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_level_unlocked_alread"), Value = 35)]
cmd_level_unlocked_alread = 35, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_level_unlock_type_error"), Value = 36)]
cmd_level_unlock_type_error = 36, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_item_not_enough"), Value = 37)]
cmd_item_not_enough = 37, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_level_up_cd"), Value = 38)]
cmd_level_up_cd = 38, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_lottory_id_not_found"), Value = 39)]
cmd_lottory_id_not_found = 39, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_conversion_code_not_found"), Value = 40)]
cmd_conversion_code_not_found = 40, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_conversion_code_used"), Value = 41)]
cmd_conversion_code_used = 41, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_time_task_out_time"), Value = 42)]
cmd_time_task_out_time = 42, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_lottory_count_not_enough"), Value = 43)]
cmd_lottory_count_not_enough = 43, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_time_task_finished_alread"), Value = 44)]
cmd_time_task_finished_alread = 44, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_time_task_id_error"), Value = 45)]
cmd_time_task_id_error = 45, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_recharge_error"), Value = 46)]
cmd_recharge_error = 46, 
/// <summary>
/// This is the highest result code, so an added result would take 48. This member has no trailing
/// comma, so one must be added after it first.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"cmd_friend_refuse_gift"), Value = 47)]
cmd_friend_refuse_gift = 47
}

/// <summary>
/// Two-valued flag with cmd_ext_flag_none at zero. The default is therefore none, and only an
/// explicit assignment yields cmd_ext_flag_reload.
/// </summary>
[ProtoBuf.ProtoContract (Name = (@"ExternalFlag"))]
public enum ExternalFlag
{
[ProtoBuf.ProtoEnum (Name = (@"cmd_ext_flag_none"), Value = 0)]
cmd_ext_flag_none = 0, 
[ProtoBuf.ProtoEnum (Name = (@"cmd_ext_flag_reload"), Value = 1)]
cmd_ext_flag_reload = 1
}

/// <summary>
/// Mail states numbered 0 to 2 in sequence, so default(Mail_Flag) is mail_new. The values are
/// consecutive rather than single bits, so they do not combine as bits: mail_read | mail_del gives
/// 3, which names no member.
/// </summary>
[ProtoBuf.ProtoContract (Name = (@"Mail_Flag"))]
public enum Mail_Flag
{
[ProtoBuf.ProtoEnum (Name = (@"mail_new"), Value = 0)]
mail_new = 0, 
[ProtoBuf.ProtoEnum (Name = (@"mail_read"), Value = 1)]
mail_read = 1, 
[ProtoBuf.ProtoEnum (Name = (@"mail_del"), Value = 2)]
mail_del = 2
}

/// <summary>
/// Mail kinds use the single-bit values 1, 2, 4 and 8, unlike every other enum here. The enum has
/// no [Flags] attribute and no zero member. So a combination such as mail_comm | mail_friend_req
/// gives 5, which names no member and prints as the number 5 rather than as a list of names.
/// </summary>
[ProtoBuf.ProtoContract (Name = (@"Mail_Type"))]
public enum Mail_Type
{
/// <summary>
/// The lowest kind starts at 1, not 0. So default(Mail_Type), and any Mail_Type field that was
/// never set, holds 0, which is outside the declared set.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"mail_comm"), Value = 1)]
mail_comm = 1, 
[ProtoBuf.ProtoEnum (Name = (@"mail_reward"), Value = 2)]
mail_reward = 2, 
[ProtoBuf.ProtoEnum (Name = (@"mail_friend_req"), Value = 4)]
mail_friend_req = 4, 
/// <summary>
/// This is the largest defined kind. The next unused single-bit value after it is 16, and it has no
/// trailing comma, so appending a member means adding one here.
/// </summary>
[ProtoBuf.ProtoEnum (Name = (@"mail_friend_interactive"), Value = 8)]
mail_friend_interactive = 8
}
}
