/*
 * Builds a fixed, three-level lookup of scripted text sequences when a gameScript instance is
 * created. The outer Hashtable maps a sequence name string to a group table. Each group table maps
 * boxed int indices 1, 2, 3 and so on to an entry table. Each entry table holds an "align" string,
 * either "left" or "right", and a "key" string; the entries of one group, Intro_cutscene1, also
 * hold a float "delay". Each group's table must be created before its entries are written, and the
 * finished outer table is swapped for a copy of itself at the very end.
 */
using System.Collections;
using UnityEngine;

public partial class gameScript : MonoBehaviour
{
	
	/// <summary>
	/// Runs when the instance is constructed, before Unity delivers any callback such as Awake to
	/// it, so the whole table is complete before any of this component's callbacks run. The
	/// constructor takes no arguments and reads no other field. The result depends only on the
	/// literals below, so every instance gets identical contents.
	/// </summary>
	public gameScript()
	{
		// A fresh, empty outer table replaces whatever scriptTable held before. Every later line
		// casts a value read back from this table, so this assignment has to come first; without
		// it the first cast below would index a null reference and the constructor would throw.
		this.scriptTable = new Hashtable();
		
		// Shows the pattern every group follows. First the group table is stored under its name.
		// Then, for each index, an entry table is stored under that boxed int, and its fields are
		// filled in. Tracing a lookup: scriptTable["title_text_stage"] gives the group, [2] gives
		// the entry, and ["key"] gives "title_text_stage_2". The indices are boxed ints, so
		// looking one up as 2L or as "2" finds nothing and returns null.
		this.scriptTable[ "title_text_stage" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_stage" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 1 ])[ "key" ] = "title_text_stage_1";
		((Hashtable) scriptTable[ "title_text_stage" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 2 ])[ "key" ] = "title_text_stage_2";
		((Hashtable) scriptTable[ "title_text_stage" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stage" ])[ 3 ])[ "key" ] = "title_text_stage_3";
		// A second three-entry group, all "left", shaped like the one above. Its key strings end
		// in the same digit as their index, but nothing derives one from the other; each string is
		// written out in full. A fourth entry added here would need index 4 to keep the 1-based
		// run unbroken.
		this.scriptTable[ "title_text_stagename" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_stagename" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 1 ])[ "key" ] = "title_text_stagename_1";
		((Hashtable) scriptTable[ "title_text_stagename" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 2 ])[ "key" ] = "title_text_stagename_2";
		((Hashtable) scriptTable[ "title_text_stagename" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_stagename" ])[ 3 ])[ "key" ] = "title_text_stagename_3";
		// A one-entry group whose "key" string is identical to the group name. Even a single entry
		// sits under index 1, not 0, so a reader must ask for [1]; asking for [0] returns null
		// from the Hashtable, and the next cast-and-index on it would throw.
		this.scriptTable[ "title_text_bossfight" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossfight" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossfight" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossfight" ])[ 1 ])[ "key" ] = "title_text_bossfight";
		// Starts six numbered pairs of one-entry groups, a name group and a subtitle group for
		// each number from 1 to 6. The trailing digit belongs to the group name string itself. To
		// reach the entry for boss 1 you look up "title_text_bossname_1" and then index [1]; you
		// do not index [1] of some shared "bossname" group.
		this.scriptTable[ "title_text_bossname_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_1" ])[ 1 ])[ "key" ] = "title_text_bossname_1";
		// The subtitle group for the first pair. Like its partner, its inner index is 1 and its
		// "key" repeats the group name. So scriptTable["title_text_boss_subtitle_1"][1]["key"]
		// returns that same name string.
		this.scriptTable[ "title_text_boss_subtitle_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_1" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_1";
		// Second name group. Every entry table in this title section has exactly two fields,
		// "align" and "key", so its Count is 2. Only the Intro_cutscene1 entries further down
		// carry a third field.
		this.scriptTable[ "title_text_bossname_2" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_2" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_2" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_2" ])[ 1 ])[ "key" ] = "title_text_bossname_2";
		// Second subtitle group. The Hashtable indexer setter adds a missing key and overwrites an
		// existing one. If this name were reused by a later group, the later group would silently
		// replace this one, with no error raised.
		this.scriptTable[ "title_text_boss_subtitle_2" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_2" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_2" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_2" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_2";
		// Third name group. A new Hashtable is created for each group and for each entry, so no
		// two names share an inner object. Changing this entry's "align" at run time would not
		// affect any other group.
		this.scriptTable[ "title_text_bossname_3" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_3" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_3" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_3" ])[ 1 ])[ "key" ] = "title_text_bossname_3";
		// Third subtitle group. The casts succeed because every value stored at the first and
		// second levels is a Hashtable. Storing a string or an array at either level instead would
		// make the matching (Hashtable) cast throw InvalidCastException.
		this.scriptTable[ "title_text_boss_subtitle_3" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_3" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_3" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_3" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_3";
		// Fourth name group. Group names are compared with ordinary case-sensitive string
		// equality. "Title_text_bossname_4" would not find this group, and neither would a name
		// with a trailing space.
		this.scriptTable[ "title_text_bossname_4" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_4" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_4" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_4" ])[ 1 ])[ "key" ] = "title_text_bossname_4";
		// Fourth subtitle group. If its `new Hashtable()` line were removed, the cast on the next
		// line would return null and the index assignment on it would throw
		// NullReferenceException. The creation line must therefore stay first in each group.
		this.scriptTable[ "title_text_boss_subtitle_4" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_4" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_4" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_4" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_4";
		// Fifth name group. The fields inside an entry are keyed by the exact lowercase strings
		// "align" and "key". Reading "Align" or "Key" returns null rather than the stored value.
		this.scriptTable[ "title_text_bossname_5" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_5" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_5" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_5" ])[ 1 ])[ "key" ] = "title_text_bossname_5";
		// Fifth subtitle group. Its alignment is "left" like every other entry in the title
		// section; only the dialogue and cutscene groups further down use "right".
		this.scriptTable[ "title_text_boss_subtitle_5" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_5" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_5" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_5" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_5";
		// Sixth and last name group in this numbered run. Any group number above 6, such as
		// "title_text_bossname_7", is not defined, and a lookup for it returns null from the outer
		// table.
		this.scriptTable[ "title_text_bossname_6" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_bossname_6" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_6" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_bossname_6" ])[ 1 ])[ "key" ] = "title_text_bossname_6";
		// Sixth subtitle group, which closes the title section. By this point the outer table
		// holds 15 groups: three stage and boss-fight title groups, plus six name groups and six
		// subtitle groups.
		this.scriptTable[ "title_text_boss_subtitle_6" ] = new Hashtable();
		((Hashtable) scriptTable[ "title_text_boss_subtitle_6" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_6" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "title_text_boss_subtitle_6" ])[ 1 ])[ "key" ] = "title_text_boss_subtitle_6";
		
		// tutorial dialogues
		this.scriptTable[ "Tutorial_Bravoman_part_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BM_05_dialogue_1";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 2 ])[ "key" ] = "Tutorial_Bravoman_BM_03_dialogue_2";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 3 ])[ "key" ] = "Tutorial_Bravoman_BJ_00_dialogue_1";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 4 ])[ "key" ] = "Tutorial_Bravoman_BJ_01_dialogue_2";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 5 ])[ "key" ] = "Tutorial_Bravoman_BM_06_dialogue_3";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 6 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 6 ])[ "key" ] = "Tutorial_Bravoman_BJ_03_dialogue_3";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_1" ])[ 7 ])[ "key" ] = "Tutorial_Bravoman_BM_02_dialogue_4";
		// The tutorial text is split into ten separately named parts, and each one starts its own
		// numbering at 1. Part 1 above has seven entries aligned left, left, right, right, left,
		// right, left. Part 2 here is a single "right" entry.
		this.scriptTable[ "Tutorial_Bravoman_part_2" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_2" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_2" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_2" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_01_dialogue_4";
		// Part 3 is also one "right" entry. Its key ends in "dialogue_5" while its group is part 3
		// and its index is 1. The numbers inside key strings are free text and follow neither the
		// part number nor the index.
		this.scriptTable[ "Tutorial_Bravoman_part_3" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_3" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_3" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_3" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_03_dialogue_5";
		// Part 4 holds two entries, "left" then "right". Order comes from the int index: [1] is
		// the "BM_06" key and [2] is the "BJ_00" key, whatever order the text suffixes would
		// suggest.
		this.scriptTable[ "Tutorial_Bravoman_part_4" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BM_06_dialogue_5";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_4" ])[ 2 ])[ "key" ] = "Tutorial_Bravoman_BJ_00_dialogue_6";
		// Part 5 is a single "right" entry. Because these parts are distinct outer keys, a caller
		// moves from one part to the next by changing the group name string, not by going past the
		// last index of the group.
		this.scriptTable[ "Tutorial_Bravoman_part_5" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_5" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_5" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_5" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_01_dialogue_7";
		// Part 6 holds two entries, both "right". Nothing in this table forces alternating sides;
		// two or more entries in a row may share an alignment.
		this.scriptTable[ "Tutorial_Bravoman_part_6" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_02_dialogue_8";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_6" ])[ 2 ])[ "key" ] = "Tutorial_Bravoman_BJ_00_dialogue_9";
		// Part 7 is a single "right" entry, keyed "dialogue_10".
		this.scriptTable[ "Tutorial_Bravoman_part_7" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_7" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_7" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_7" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_00_dialogue_10";
		// Part 8 is the only single-entry tutorial part aligned "left". Parts 2, 3, 5, 7 and 10
		// each hold one "right" entry.
		this.scriptTable[ "Tutorial_Bravoman_part_8" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_8" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_8" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_8" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BM_04_dialogue_6";
		// Part 9 holds two entries, "right" then "left", the reverse of part 4's order.
		this.scriptTable[ "Tutorial_Bravoman_part_9" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_02_dialogue_11";
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_9" ])[ 2 ])[ "key" ] = "Tutorial_Bravoman_BM_01_dialogue_7";
		// Part 10 ends the tutorial run. Summed, the ten parts hold 7+1+1+2+1+2+1+1+2+1 = 19
		// entries.
		this.scriptTable[ "Tutorial_Bravoman_part_10" ] = new Hashtable();
		((Hashtable) scriptTable[ "Tutorial_Bravoman_part_10" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_10" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Tutorial_Bravoman_part_10" ])[ 1 ])[ "key" ] = "Tutorial_Bravoman_BJ_00_dialogue_12";
		
		// cutscene
		this.scriptTable[ "Intro_cutscene1" ] = new Hashtable();
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 1 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 1 ])[ "key" ] = "Intro_cutscene1_panel1_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 2 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 2 ])[ "key" ] = "Intro_cutscene1_panel1_text_2";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 3 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 3 ])[ "key" ] = "Intro_cutscene1_panel1_text_3";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 4 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 4 ])[ "key" ] = "Intro_cutscene1_panel2_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 5 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 5 ])[ "key" ] = "Intro_cutscene1_panel2_text_2";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 6 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 6 ])[ "key" ] = "Intro_cutscene1_panel3_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 7 ])[ "delay" ] = 7.0f;
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene1" ])[ 7 ])[ "key" ] = "Intro_cutscene1_panel3_text_2";
		// The seven-entry Intro_cutscene1 group above gives each "left" entry a "delay" stored as
		// a boxed float 7.0f, so its seven delays add up to 49.0. That object must be unboxed as
		// (float); casting it straight to double throws InvalidCastException. This group, like all
		// the others, stores no "delay", so reading that field here returns null. Its four entries
		// are all "right" and are keyed panel1 through panel4.
		this.scriptTable[ "Intro_cutscene_Bravomaster" ] = new Hashtable();
		((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 1 ])[ "key" ] = "Intro_cutscene_Bravomaster_panel1_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 2 ])[ "key" ] = "Intro_cutscene_Bravomaster_panel2_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 3 ])[ "key" ] = "Intro_cutscene_Bravomaster_panel3_text_1";
		((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Intro_cutscene_Bravomaster" ])[ 4 ])[ "key" ] = "Intro_cutscene_Bravomaster_panel4_text_1";
		// First of six two-entry bonus groups, all aligned "right". The group names are spelled
		// "BonusCutScene_", but their key strings begin "Bonus_cutscene_". A lookup has to use the
		// group spelling, not the key spelling.
		this.scriptTable[ "BonusCutScene_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 1 ])[ "key" ] = "Bonus_cutscene_Bravoman_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Bravoman" ])[ 2 ])[ "key" ] = "Bonus_cutscene_Bravoman_panel2";
		// Index 1 holds the panel1 key and index 2 holds the panel2 key. The same one-to-one order
		// repeats in each of the six bonus groups.
		this.scriptTable[ "BonusCutScene_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 1 ])[ "key" ] = "Bonus_cutscene_Braveman_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Braveman" ])[ 2 ])[ "key" ] = "Bonus_cutscene_Braveman_panel2";
		// The group name uses a capital W ("BravoWoman") while its key strings use "Bravowoman".
		// Because matching is case-sensitive, only the exact group spelling here finds this group.
		this.scriptTable[ "BonusCutScene_BravoWoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 1 ])[ "key" ] = "Bonus_cutscene_Bravowoman_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_BravoWoman" ])[ 2 ])[ "key" ] = "Bonus_cutscene_Bravowoman_panel2";
		// A fourth two-entry "right" group, with the same panel1 then panel2 layout.
		this.scriptTable[ "BonusCutScene_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 1 ])[ "key" ] = "Bonus_cutscene_AntiBravoman_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_AntiBravoman" ])[ 2 ])[ "key" ] = "Bonus_cutscene_AntiBravoman_panel2";
		// The group name ends in "_Alpha", not "_Alphaman", and the key strings match that short
		// form. A lookup built from the longer form used by the later Alphaman groups would return
		// null here.
		this.scriptTable[ "BonusCutScene_Alpha" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 1 ])[ "key" ] = "Bonus_cutscene_Alpha_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_Alpha" ])[ 2 ])[ "key" ] = "Bonus_cutscene_Alpha_panel2";
		// Last bonus group. The six bonus groups hold 2 × 6 = 12 entries in all, every one of them
		// "right".
		this.scriptTable[ "BonusCutScene_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 1 ])[ "key" ] = "Bonus_cutscene_WayaHime_panel1";
		((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "BonusCutScene_WayaHime" ])[ 2 ])[ "key" ] = "Bonus_cutscene_WayaHime_panel2";
		
		
		// Three "left" entries. The key strings start "Lv1BossFightTutorial", which puts the words
		// in a different order from the group name "Lv1TutorialBossFight". So a key cannot be
		// rebuilt by editing the group name string.
		this.scriptTable[ "Lv1TutorialBossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 1 ])[ "key" ] = "Lv1BossFightTutorial_Bravoman_BM_05_dialogue_1";
		((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 2 ])[ "key" ] = "Lv1BossFightTutorial_Bravoman_AMC_03_dialogue_1";
		((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1TutorialBossFight_Bravoman" ])[ 3 ])[ "key" ] = "Lv1BossFightTutorial_Bravoman_BM_04_dialogue_2";
		// Eleven "left" entries, indexed 1 to 11. Read order has to come from the numeric value of
		// the index. Hashtable enumeration does not follow insertion order, and if the indices
		// were compared as text, "10" and "11" would sort before "2".
		this.scriptTable[ "WaterTutorial_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 1 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 2 ])[ "key" ] = "WaterTutorial_Bravoman_BM_02_dialogue_1";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 3 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_01_dialogue_2";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 4 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_02_dialogue_3";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 5 ])[ "key" ] = "WaterTutorial_Bravoman_BM_05_dialogue_2";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 6 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_01_dialogue_4";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 7 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_00_dialogue_5";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 8 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_02_dialogue_6";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 9 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 9 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 9 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_01_dialogue_7";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 10 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 10 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 10 ])[ "key" ] = "WaterTutorial_Bravoman_BM_03_dialogue_3";
		((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 11 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 11 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterTutorial_Bravoman" ])[ 11 ])[ "key" ] = "WaterTutorial_Bravoman_AMC_03_dialogue_8";
		// Six "left" entries. The key strings begin "WaterLv1_Bravoman" and drop the "Start" that
		// appears in the group name.
		this.scriptTable[ "WaterLv1Start_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 1 ])[ "key" ] = "WaterLv1_Bravoman_AMC_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 2 ])[ "key" ] = "WaterLv1_Bravoman_BM_02_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 3 ])[ "key" ] = "WaterLv1_Bravoman_AMC_01_dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 4 ])[ "key" ] = "WaterLv1_Bravoman_BM_05_dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 5 ])[ "key" ] = "WaterLv1_Bravoman_AMC_02_dialogue_3";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravoman" ])[ 6 ])[ "key" ] = "WaterLv1_Bravoman_BM_03_dialogue_3";
		// Five entries. Only index 2 is "right"; indices 1, 3, 4 and 5 are "left".
		this.scriptTable[ "WaterLv1BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_Bravoman_BM_05_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_Bravoman_WB1_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_Bravoman_BM_01_dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 4 ])[ "key" ] = "WaterLv1BossFight_Bravoman_AMC_02_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravoman" ])[ 5 ])[ "key" ] = "WaterLv1BossFight_Bravoman_BM_03_dialogue_3";
		// Six entries that strictly alternate, starting with "right". Odd indices are "right" and
		// even ones "left", so for example index 5 gives "right" and index 6 gives "left".
		this.scriptTable[ "Lv1BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 1 ])[ "key" ] = "Lv1BossFight_Bravoman_BJ_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 2 ])[ "key" ] = "Lv1BossFight_Bravoman_BM_02_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 3 ])[ "key" ] = "Lv1BossFight_Bravoman_BJ_01_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 4 ])[ "key" ] = "Lv1BossFight_Bravoman_BM_02_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 5 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 5 ])[ "key" ] = "Lv1BossFight_Bravoman_BJ_01_dialogue_3";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman" ])[ 6 ])[ "key" ] = "Lv1BossFight_Bravoman_BM_02_dialogue_3";
		// Three "left" entries. The key strings begin "LV2Start", with a capital V, while the
		// group name is "Lv2Start_Bravoman". Each side must be spelled exactly as it appears.
		this.scriptTable[ "Lv2Start_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 1 ])[ "key" ] = "LV2Start_Bravoman_BM_05_dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 2 ])[ "key" ] = "LV2Start_Bravoman_AMC_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravoman" ])[ 3 ])[ "key" ] = "LV2Start_Bravoman_BM_00_dialogue_2";
		// Three entries aligned "left", "right", "left"; only the middle entry sits on the right.
		this.scriptTable[ "WaterLv2BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_Bravoman_BM_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_Bravoman_WB1_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravoman" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_Bravoman_BM_03_dialogue_1";
		// Five entries alternating from "right": indices 1, 3 and 5 are "right", while 2 and 4 are
		// "left".
		this.scriptTable[ "Lv2BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 1 ])[ "key" ] = "Lv2BossFight_Bravoman_PD_02_dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 2 ])[ "key" ] = "Lv2BossFight_Bravoman_BM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 3 ])[ "key" ] = "Lv2BossFight_Bravoman_PD_01_dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 4 ])[ "key" ] = "Lv2BossFight_Bravoman_BM_04_dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 5 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravoman" ])[ 5 ])[ "key" ] = "Lv2BossFight_Bravoman_PD_03_dialogue_3";
		// Nine entries, all "left". Their keys alternate between two prefixes across the run, but
		// alignment stays the same throughout.
		this.scriptTable[ "Lv3Start_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 1 ])[ "key" ] = "Lv3Start_Bravoman_BM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 2 ])[ "key" ] = "Lv3Start_Bravoman_AMC_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 3 ])[ "key" ] = "Lv3Start_Bravoman_AMC_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 4 ])[ "key" ] = "Lv3Start_Bravoman_BM_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 5 ])[ "key" ] = "Lv3Start_Bravoman_AMC_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 6 ])[ "key" ] = "Lv3Start_Bravoman_BM_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 7 ])[ "key" ] = "Lv3Start_Bravoman_AMC_00_dialogue_4";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 8 ])[ "key" ] = "Lv3Start_Bravoman_AMC_00_dialogue_5";
		((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 9 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 9 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravoman" ])[ 9 ])[ "key" ] = "Lv3Start_Bravoman_BM_00_dialogue_4";
		// Four entries alternating from "left", so the even indices 2 and 4 are "right".
		this.scriptTable[ "WaterLv3BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 1 ])[ "key" ] = "WaterLv3BossFight_Bravoman_BM_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 2 ])[ "key" ] = "WaterLv3BossFight_Bravoman_WB1_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 3 ])[ "key" ] = "WaterLv3BossFight_Bravoman_BM_00_dialogue_2";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravoman" ])[ 4 ])[ "key" ] = "WaterLv3BossFight_Bravoman_WB1_00_dialogue_2";
		// Six entries alternating from "left": 1, 3 and 5 are "left", and 2, 4 and 6 are "right".
		this.scriptTable[ "Lv3BossFight_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 1 ])[ "key" ] = "Lv3BossFight_Bravoman_BM_06_dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 2 ])[ "key" ] = "Lv3BossFight_Bravoman_DRB_02_dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 3 ])[ "key" ] = "Lv3BossFight_Bravoman_BM_06_dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 4 ])[ "key" ] = "Lv3BossFight_Bravoman_DRB_03_dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 5 ])[ "key" ] = "Lv3BossFight_Bravoman_BM_05_dialogue_3";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 6 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravoman" ])[ 6 ])[ "key" ] = "Lv3BossFight_Bravoman_DRB_01_dialogue_3";
		// Six entries aligned left, left, right, right, left, left. The two "right" entries at
		// indices 3 and 4 have keys beginning "Lv4SpaceBossFight", a prefix that differs from the
		// group name.
		this.scriptTable[ "Lv4BossFight_Bravomaster" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 1 ])[ "key" ] = "Lv4BossFight_Bravomaster_BMASTER_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 2 ])[ "key" ] = "Lv4BossFight_Bravomaster_BMASTER_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 3 ])[ "key" ] = "Lv4SpaceBossFight_Bravomaster_ZULU_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 4 ])[ "key" ] = "Lv4SpaceBossFight_Bravomaster_ZULU_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 5 ])[ "key" ] = "Lv4BossFight_Bravomaster_BMASTER_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4BossFight_Bravomaster" ])[ 6 ])[ "key" ] = "Lv4BossFight_Bravomaster_BMASTER_00_dialogue_4";
		// Four "left" entries. This group is added after the boss-fight group above. Since a
		// Hashtable keeps no insertion order, that placement has no effect on lookup or on the
		// order in which groups are enumerated.
		this.scriptTable[ "Lv4Start_Bravomaster" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 1 ])[ "key" ] = "Lv4Start_Bravomaster_BMASTER_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 2 ])[ "key" ] = "Lv4Start_Bravomaster_BMASTER_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 3 ])[ "key" ] = "Lv4Start_Bravomaster_BMASTER_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv4Start_Bravomaster" ])[ 4 ])[ "key" ] = "Lv4Start_Bravomaster_BMASTER_00_dialogue_4";
		// Three "left" entries keyed panel1, panel2 and panel3, one entry per panel.
		this.scriptTable[ "EndingCutscene_Bravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 1 ])[ "key" ] = "EndingCutscene_Bravoman_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 2 ])[ "key" ] = "EndingCutscene_Bravoman_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravoman" ])[ 3 ])[ "key" ] = "EndingCutscene_Bravoman_panel3_text_1";
		// Five "left" entries keyed panel1 to panel5. This is the longest of the ending groups.
		this.scriptTable[ "EndingCutscene_Bravomaster" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 1 ])[ "key" ] = "EndingCutscene_Bravomaster_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 2 ])[ "key" ] = "EndingCutscene_Bravomaster_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 3 ])[ "key" ] = "EndingCutscene_Bravomaster_panel3_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 4 ])[ "key" ] = "EndingCutscene_Bravomaster_panel4_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravomaster" ])[ 5 ])[ "key" ] = "EndingCutscene_Bravomaster_panel5_text_1";
		// Nine entries, all "left", with keys alternating between two prefixes from index 1 to
		// index 9.
		this.scriptTable[ "Lv1Start_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 1 ])[ "key" ] = "Lv1Start_Bravowoman_BWM_02_dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 2 ])[ "key" ] = "Lv1Start_Bravowoman_BMC_06_dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 3 ])[ "key" ] = "Lv1Start_Bravowoman_BWM_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 4 ])[ "key" ] = "Lv1Start_Bravowoman_BMC_03_dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 5 ])[ "key" ] = "Lv1Start_Bravowoman_BWM_02_dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 6 ])[ "key" ] = "Lv1Start_Bravowoman_BMC_02_dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 7 ])[ "key" ] = "Lv1Start_Bravowoman_BWM_03_dialogue_4";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 8 ])[ "key" ] = "Lv1Start_Bravowoman_BMC_03_dialogue_4";
		((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 9 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 9 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Bravowoman" ])[ 9 ])[ "key" ] = "Lv1Start_Bravowoman_BWM_00_dialogue_5";
		// Four "left" entries. Reading index 5 returns null, because the group ends at 4.
		this.scriptTable[ "WaterLv1Start_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 1 ])[ "key" ] = "WaterLv1Start_Bravowoman_BWM_01_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 2 ])[ "key" ] = "WaterLv1Start_Bravowoman_BMC_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 3 ])[ "key" ] = "WaterLv1Start_Bravowoman_BWM_00_dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Bravowoman" ])[ 4 ])[ "key" ] = "WaterLv1Start_Bravowoman_BMC_00_dialogue_2";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv1BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_Bravowoman_BWM_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_Bravowoman_WB1_03_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_Bravowoman_BWM_00_dialogue_2";
		// Five entries alternating from "right": the odd indices 1, 3 and 5 are "right".
		this.scriptTable[ "Lv1BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "Lv1BossFight_Bravowoman_BJ_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "Lv1BossFight_Bravowoman_BWM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "Lv1BossFight_Bravowoman_BJ_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 4 ])[ "key" ] = "Lv1BossFight_Bravowoman_BWM_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 5 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravowoman" ])[ 5 ])[ "key" ] = "Lv1BossFight_Bravowoman_BJ_00_dialogue_3";
		// Six "left" entries.
		this.scriptTable[ "Lv2Start_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 1 ])[ "key" ] = "Lv2Start_Bravowoman_BWM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 2 ])[ "key" ] = "Lv2Start_Bravowoman_BMC_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 3 ])[ "key" ] = "Lv2Start_Bravowoman_BWM_03_dialogue_2";
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 4 ])[ "key" ] = "Lv2Start_Bravowoman_BMC_02_dialogue_2";
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 5 ])[ "key" ] = "Lv2Start_Bravowoman_BWM_01_dialogue_3";
		((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Bravowoman" ])[ 6 ])[ "key" ] = "Lv2Start_Bravowoman_BMC_04_dialogue_3";
		// Three entries, with the single "right" one in the middle.
		this.scriptTable[ "WaterLv2BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_Bravowoman_BWM_02_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_Bravowoman_WB1_01_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_Bravowoman_BWM_02_dialogue_2";
		// Seven entries aligned right, left, right, left, left, right, left. The alternation
		// breaks at index 5, where a second "left" follows index 4. Code that assumes strict
		// alternation would therefore pick the wrong side from index 5 onward.
		this.scriptTable[ "Lv2BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "Lv2BossFight_Bravowoman_PD_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "Lv2BossFight_Bravowoman_BWM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "Lv2BossFight_Bravowoman_PD_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 4 ])[ "key" ] = "Lv2BossFight_Bravowoman_BWM_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 5 ])[ "key" ] = "Lv2BossFight_Bravowoman_BWM_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 6 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 6 ])[ "key" ] = "Lv2BossFight_Bravowoman_PD_00_dialogue_3";
		((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Bravowoman" ])[ 7 ])[ "key" ] = "Lv2BossFight_Bravowoman_BWM_00_dialogue_4";
		// Three "left" entries.
		this.scriptTable[ "Lv3Start_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 1 ])[ "key" ] = "Lv3Start_Bravowoman_BWM_01_dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 2 ])[ "key" ] = "Lv3Start_Bravowoman_BMC_02_dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Bravowoman" ])[ 3 ])[ "key" ] = "Lv3Start_Bravowoman_BWM_00_dialogue_2";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv3BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "WaterLv3BossFight_Bravowoman_BWM_00_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "WaterLv3BossFight_Bravowoman_WB1_03_dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "WaterLv3BossFight_Bravowoman_BWM_02_dialogue_1";
		// Three entries, "left", "right", "left", the same layout as the group just above.
		this.scriptTable[ "Lv3BossFight_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 1 ])[ "key" ] = "Lv3BossFight_Bravowoman_BWM_01_dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 2 ])[ "key" ] = "Lv3BossFight_Bravowoman_DRB_03_dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Bravowoman" ])[ 3 ])[ "key" ] = "Lv3BossFight_Bravowoman_BWM_01_dialogue_2";
		// Three "left" ending entries, one per panel. The eleven groups ending in "_Bravowoman"
		// hold 9+4+3+5+6+3+7+3+3+3+3 = 49 entries together.
		this.scriptTable[ "EndingCutscene_Bravowoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 1 ])[ "key" ] = "EndingCutscene_Bravowoman_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 2 ])[ "key" ] = "EndingCutscene_Bravowoman_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Bravowoman" ])[ 3 ])[ "key" ] = "EndingCutscene_Bravowoman_panel3_text_1";
		// Six "left" entries. These key strings use lowercase "_dialogue_", but the later groups
		// ending in "_Braveman" write "_Dialogue_" with a capital D. Key strings are kept exactly
		// as written.
		this.scriptTable[ "Lv1Start_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 1 ])[ "key" ] = "Lv1Start_Braveman_BRM_01_dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 2 ])[ "key" ] = "Lv1Start_Braveman_BMC_06_dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 3 ])[ "key" ] = "Lv1Start_Braveman_BRM_00_dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 4 ])[ "key" ] = "Lv1Start_Braveman_BMC_03_dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 5 ])[ "key" ] = "Lv1Start_Braveman_BRM_02_dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Braveman" ])[ 6 ])[ "key" ] = "Lv1Start_Braveman_BRM_01_dialogue_4";
		// Four "left" entries whose keys use the capitalised "_Dialogue_" form.
		this.scriptTable[ "WaterLv1Start_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 1 ])[ "key" ] = "WaterLv1Start_Braveman_BRM_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 2 ])[ "key" ] = "WaterLv1Start_Braveman_BMC_06_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 3 ])[ "key" ] = "WaterLv1Start_Braveman_BRM_00_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Braveman" ])[ 4 ])[ "key" ] = "WaterLv1Start_Braveman_BMC_03_Dialogue_2";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv1BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_Braveman_BRM_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_Braveman_WB1_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Braveman" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_Braveman_BRM_02_Dialogue_2";
		// Four entries alternating from "right": indices 1 and 3 are "right", 2 and 4 "left".
		this.scriptTable[ "Lv1BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 1 ])[ "key" ] = "Lv1BossFight_Braveman_BJ_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 2 ])[ "key" ] = "Lv1BossFight_Braveman_BRM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 3 ])[ "key" ] = "Lv1BossFight_Braveman_BJ_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Braveman" ])[ 4 ])[ "key" ] = "Lv1BossFight_Braveman_BRM_03_Dialogue_2";
		// Two "left" entries, the smallest group in this set.
		this.scriptTable[ "Lv2Start_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 1 ])[ "key" ] = "Lv2Start_Braveman_BRM_03_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Braveman" ])[ 2 ])[ "key" ] = "Lv2Start_Braveman_BRM_00_Dialogue_2";
		// Three entries, with the single "right" one in the middle.
		this.scriptTable[ "WaterLv2BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_Braveman_BRM_00_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_Braveman_WB1_04_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Braveman" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_Braveman_BRM_00_Dialogue_2";
		// Five entries aligned right, left, right, left, left. Index 5 repeats "left" instead of
		// continuing the alternation.
		this.scriptTable[ "Lv2BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 1 ])[ "key" ] = "Lv2BossFight_Braveman_PD_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 2 ])[ "key" ] = "Lv2BossFight_Braveman_BRM_03_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 3 ])[ "key" ] = "Lv2BossFight_Braveman_PD_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 4 ])[ "key" ] = "Lv2BossFight_Braveman_BRM_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Braveman" ])[ 5 ])[ "key" ] = "Lv2BossFight_Braveman_BRM_00_Dialogue_3";
		// Seven "left" entries.
		this.scriptTable[ "Lv3Start_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 1 ])[ "key" ] = "Lv3Start_Braveman_BRM_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 2 ])[ "key" ] = "Lv3Start_Braveman_BMC_06_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 3 ])[ "key" ] = "Lv3Start_Braveman_BRM_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 4 ])[ "key" ] = "Lv3Start_Braveman_BMC_03_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 5 ])[ "key" ] = "Lv3Start_Braveman_BRM_02_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 6 ])[ "key" ] = "Lv3Start_Braveman_BMC_06_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Braveman" ])[ 7 ])[ "key" ] = "Lv3Start_Braveman_BRM_03_Dialogue_4";
		// Three entries aligned left, left, right. Unlike the other three-entry water boss-fight
		// groups, this one puts its single "right" entry last rather than in the middle.
		this.scriptTable[ "WaterLv3BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 1 ])[ "key" ] = "WaterLv3BossFight_Braveman_BRM_00_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 2 ])[ "key" ] = "WaterLv3BossFight_Braveman_BRM_02_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Braveman" ])[ 3 ])[ "key" ] = "WaterLv3BossFight_Braveman_WB1_00_Dialogue_1";
		// Four entries, all "left". That includes index 3, whose key carries a different speaker
		// code from the other three.
		this.scriptTable[ "Lv3BossFight_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 1 ])[ "key" ] = "Lv3BossFight_Braveman_BRM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 2 ])[ "key" ] = "Lv3BossFight_Braveman_BRM_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 3 ])[ "key" ] = "Lv3BossFight_Braveman_DRB_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Braveman" ])[ 4 ])[ "key" ] = "Lv3BossFight_Braveman_BRM_00_Dialogue_3";
		// Four "left" entries. Indices 3 and 4 both carry panel3 keys (text_1, then text_2), so
		// the entry index does not equal the panel number. The eleven groups ending in "_Braveman"
		// hold 6+4+3+4+2+3+5+7+3+4+4 = 45 entries.
		this.scriptTable[ "EndingCutscene_Braveman" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 1 ])[ "key" ] = "EndingCutscene_Braveman_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 2 ])[ "key" ] = "EndingCutscene_Braveman_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 3 ])[ "key" ] = "EndingCutscene_Braveman_panel3_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Braveman" ])[ 4 ])[ "key" ] = "EndingCutscene_Braveman_panel3_text_2";
		// Eleven "left" entries, tied with WaterTutorial_Bravoman as the largest groups in the
		// table.
		this.scriptTable[ "Lv1Start_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 1 ])[ "key" ] = "Lv1Start_WayaHime_WH_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 2 ])[ "key" ] = "Lv1Start_WayaHime_WH_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 3 ])[ "key" ] = "Lv1Start_WayaHime_BMC_05_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 4 ])[ "key" ] = "Lv1Start_WayaHime_WH_02_Dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 5 ])[ "key" ] = "Lv1Start_WayaHime_BMC_05_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 6 ])[ "key" ] = "Lv1Start_WayaHime_WH_01_Dialogue_4";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 7 ])[ "key" ] = "Lv1Start_WayaHime_BMC_02_Dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 8 ])[ "key" ] = "Lv1Start_WayaHime_WH_00_Dialogue_5";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 9 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 9 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 9 ])[ "key" ] = "Lv1Start_WayaHime_BMC_05_Dialogue_4";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 10 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 10 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 10 ])[ "key" ] = "Lv1Start_WayaHime_WH_02_Dialogue_6";
		((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 11 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 11 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_WayaHime" ])[ 11 ])[ "key" ] = "Lv1Start_WayaHime_WH_03_Dialogue_7";
		// Two "left" entries.
		this.scriptTable[ "WaterLv1Start_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 1 ])[ "key" ] = "WaterLv1Start_WayaHime_WH_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_WayaHime" ])[ 2 ])[ "key" ] = "WaterLv1Start_WayaHime_WH_02_Dialogue_2";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv1BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_WayaHime_WH_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_WayaHime_WB1_00_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_WayaHime" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_WayaHime_WH_03_Dialogue_2";
		// Four entries alternating from "left", so 2 and 4 are "right".
		this.scriptTable[ "Lv1BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 1 ])[ "key" ] = "Lv1BossFight_WayaHime_WH_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 2 ])[ "key" ] = "Lv1BossFight_WayaHime_BJ_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 3 ])[ "key" ] = "Lv1BossFight_WayaHime_WH_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_WayaHime" ])[ 4 ])[ "key" ] = "Lv1BossFight_WayaHime_BJ_03_Dialogue_2";
		// Two "left" entries.
		this.scriptTable[ "Lv2Start_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 1 ])[ "key" ] = "Lv2Start_WayaHime_WH_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_WayaHime" ])[ 2 ])[ "key" ] = "Lv2Start_WayaHime_WH_03_Dialogue_2";
		// Three entries, with the single "right" one in the middle.
		this.scriptTable[ "WaterLv2BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_WayaHime_WH_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_WayaHime_WB1_00_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_WayaHime" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_WayaHime_WH_02_Dialogue_2";
		// Seven entries strictly alternating from "left": odd indices 1 to 7 are "left" and even
		// indices 2 to 6 are "right".
		this.scriptTable[ "Lv2BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 1 ])[ "key" ] = "Lv2BossFight_WayaHime_WH_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 2 ])[ "key" ] = "Lv2BossFight_WayaHime_PD_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 3 ])[ "key" ] = "Lv2BossFight_WayaHime_WH_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 4 ])[ "key" ] = "Lv2BossFight_WayaHime_PD_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 5 ])[ "key" ] = "Lv2BossFight_WayaHime_WH_03_Dialogue_3";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 6 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 6 ])[ "key" ] = "Lv2BossFight_WayaHime_PD_01_Dialogue_3";
		((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_WayaHime" ])[ 7 ])[ "key" ] = "Lv2BossFight_WayaHime_WH_01_Dialogue_4";
		// Eight "left" entries whose keys alternate between two prefixes.
		this.scriptTable[ "Lv3Start_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 1 ])[ "key" ] = "Lv3Start_WayaHime_WH_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 2 ])[ "key" ] = "Lv3Start_WayaHime_BMC_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 3 ])[ "key" ] = "Lv3Start_WayaHime_WH_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 4 ])[ "key" ] = "Lv3Start_WayaHime_BMC_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 5 ])[ "key" ] = "Lv3Start_WayaHime_WH_00_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 6 ])[ "key" ] = "Lv3Start_WayaHime_BMC_00_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 7 ])[ "key" ] = "Lv3Start_WayaHime_WH_00_Dialogue_4";
		((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_WayaHime" ])[ 8 ])[ "key" ] = "Lv3Start_WayaHime_BMC_00_Dialogue_4";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv3BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 1 ])[ "key" ] = "WaterLv3BossFight_WayaHime_WH_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 2 ])[ "key" ] = "WaterLv3BossFight_WayaHime_WB1_00_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_WayaHime" ])[ 3 ])[ "key" ] = "WaterLv3BossFight_WayaHime_WH_02_Dialogue_2";
		// Six entries, with only index 4 "right". Index 2 is "left" even though its key carries
		// the same speaker code as the "right" entry at index 4.
		this.scriptTable[ "Lv3BossFight_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 1 ])[ "key" ] = "Lv3BossFight_WayaHime_WH_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 2 ])[ "key" ] = "Lv3BossFight_WayaHime_DRB_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 3 ])[ "key" ] = "Lv3BossFight_WayaHime_WH_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 4 ])[ "key" ] = "Lv3BossFight_WayaHime_DRB_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 5 ])[ "key" ] = "Lv3BossFight_WayaHime_WH_00_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_WayaHime" ])[ 6 ])[ "key" ] = "Lv3BossFight_WayaHime_WH_00_Dialogue_4";
		// Three "left" ending entries, one per panel. The eleven groups ending in "_WayaHime" hold
		// 11+2+3+4+2+3+7+8+3+6+3 = 52 entries.
		this.scriptTable[ "EndingCutscene_WayaHime" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 1 ])[ "key" ] = "EndingCutscene_WayaHime_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 2 ])[ "key" ] = "EndingCutscene_WayaHime_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_WayaHime" ])[ 3 ])[ "key" ] = "EndingCutscene_WayaHime_panel3_text_1";
		// Seven "left" entries.
		this.scriptTable[ "Lv1Start_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 1 ])[ "key" ] = "Lv1Start_Alphaman_AM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 2 ])[ "key" ] = "Lv1Start_Alphaman_AM_03_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 3 ])[ "key" ] = "Lv1Start_Alphaman_BMC_04_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 4 ])[ "key" ] = "Lv1Start_Alphaman_AM_02_Dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 5 ])[ "key" ] = "Lv1Start_Alphaman_BMC_06_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 6 ])[ "key" ] = "Lv1Start_Alphaman_AM_00_Dialogue_4";
		((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_Alphaman" ])[ 7 ])[ "key" ] = "Lv1Start_Alphaman_BMC_03_Dialogue_3";
		// Four "left" entries.
		this.scriptTable[ "WaterLv1Start_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 1 ])[ "key" ] = "WaterLv1Start_Alphaman_AM_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 2 ])[ "key" ] = "WaterLv1Start_Alphaman_BMC_06_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 3 ])[ "key" ] = "WaterLv1Start_Alphaman_AM_00_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_Alphaman" ])[ 4 ])[ "key" ] = "WaterLv1Start_Alphaman_BMC_03_Dialogue_2";
		// Four entries alternating from "left", so indices 2 and 4 are "right".
		this.scriptTable[ "WaterLv1BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_Alphaman_AM_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_Alphaman_WB1_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_Alphaman_AM_02_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_Alphaman" ])[ 4 ])[ "key" ] = "WaterLv1BossFight_Alphaman_WB1_04_Dialogue_2";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "Lv1BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 1 ])[ "key" ] = "Lv1BossFight_Alphaman_AM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 2 ])[ "key" ] = "Lv1BossFight_Alphaman_BJ_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Alphaman" ])[ 3 ])[ "key" ] = "Lv1BossFight_Alphaman_AM_00_Dialogue_2";
		// Six "left" entries whose keys alternate between two prefixes.
		this.scriptTable[ "Lv2Start_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 1 ])[ "key" ] = "Lv2Start_Alphaman_AM_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 2 ])[ "key" ] = "Lv2Start_Alphaman_AMC_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 3 ])[ "key" ] = "Lv2Start_Alphaman_AM_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 4 ])[ "key" ] = "Lv2Start_Alphaman_AMC_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 5 ])[ "key" ] = "Lv2Start_Alphaman_AMC_03_Dialogue_3";
		((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_Alphaman" ])[ 6 ])[ "key" ] = "Lv2Start_Alphaman_AM_01_Dialogue_3";
		// Three entries, with the single "right" one in the middle.
		this.scriptTable[ "WaterLv2BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_Alphaman_AM_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_Alphaman_WB1_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_Alphaman" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_Alphaman_AM_03_Dialogue_2";
		// Four entries alternating from "right": 1 and 3 are "right", 2 and 4 "left".
		this.scriptTable[ "Lv2BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 1 ])[ "key" ] = "Lv2BossFight_Alphaman_PD_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 2 ])[ "key" ] = "Lv2BossFight_Alphaman_AM_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 3 ])[ "key" ] = "Lv2BossFight_Alphaman_PD_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_Alphaman" ])[ 4 ])[ "key" ] = "Lv2BossFight_Alphaman_AM_01_Dialogue_2";
		// Four "left" entries.
		this.scriptTable[ "Lv3Start_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 1 ])[ "key" ] = "Lv3Start_Alphaman_BMC_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 2 ])[ "key" ] = "Lv3Start_Alphaman_AM_03_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 3 ])[ "key" ] = "Lv3Start_Alphaman_BMC_03_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_Alphaman" ])[ 4 ])[ "key" ] = "Lv3Start_Alphaman_AM_00_Dialogue_2";
		// Four entries alternating from "left", with 2 and 4 "right".
		this.scriptTable[ "WaterLv3BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 1 ])[ "key" ] = "WaterLv3BossFight_Alphaman_AM_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 2 ])[ "key" ] = "WaterLv3BossFight_Alphaman_WB1_04_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 3 ])[ "key" ] = "WaterLv3BossFight_Alphaman_AM_03_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_Alphaman" ])[ 4 ])[ "key" ] = "WaterLv3BossFight_Alphaman_WB1_01_Dialogue_2";
		// Four entries alternating from "left", the same layout as the group above.
		this.scriptTable[ "Lv3BossFight_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 1 ])[ "key" ] = "Lv3BossFight_Alphaman_AM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 2 ])[ "key" ] = "Lv3BossFight_Alphaman_DRB_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 3 ])[ "key" ] = "Lv3BossFight_Alphaman_AM_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_Alphaman" ])[ 4 ])[ "key" ] = "Lv3BossFight_Alphaman_DRB_03_Dialogue_2";
		// Four "left" entries. Indices 2 and 3 both carry panel2 keys, so the four entries cover
		// three panels. The eleven groups ending in "_Alphaman" hold 7+4+4+3+6+3+4+4+4+4+4 = 47
		// entries.
		this.scriptTable[ "EndingCutscene_Alphaman" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 1 ])[ "key" ] = "EndingCutscene_Alphaman_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 2 ])[ "key" ] = "EndingCutscene_Alphaman_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 3 ])[ "key" ] = "EndingCutscene_Alphaman_panel2_text_2";
		((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_Alphaman" ])[ 4 ])[ "key" ] = "EndingCutscene_Alphaman_panel3_text_1";
		// Four "left" entries.
		this.scriptTable[ "Lv1Start_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv1Start_AntiBravoman_ABM_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv1Start_AntiBravoman_ABM_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv1Start_AntiBravoman_ABM_02_Dialogue_3";
		((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1Start_AntiBravoman" ])[ 4 ])[ "key" ] = "Lv1Start_AntiBravoman_ABM_00_Dialogue_4";
		// Three "left" entries.
		this.scriptTable[ "WaterLv1Start_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 1 ])[ "key" ] = "WaterLv1Start_AntiBravoman_ABM_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 2 ])[ "key" ] = "WaterLv1Start_AntiBravoman_ABM_01_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1Start_AntiBravoman" ])[ 3 ])[ "key" ] = "WaterLv1Start_AntiBravoman_ABM_03_Dialogue_3";
		// Three entries, "left", "right", "left".
		this.scriptTable[ "WaterLv1BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "WaterLv1BossFight_AntiBravoman_ABM_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "WaterLv1BossFight_AntiBravoman_WB1_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv1BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "WaterLv1BossFight_AntiBravoman_ABM_01_Dialogue_2";
		// Four entries alternating from "right": 1 and 3 are "right".
		this.scriptTable[ "Lv1BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv1BossFight_AntiBravoman_BJ_03_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv1BossFight_AntiBravoman_ABM_01_Dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv1BossFight_AntiBravoman_BJ_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_AntiBravoman" ])[ 4 ])[ "key" ] = "Lv1BossFight_AntiBravoman_ABM_00_Dialogue_2";
		// Three "left" entries.
		this.scriptTable[ "Lv2Start_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv2Start_AntiBravoman_ABM_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv2Start_AntiBravoman_ABM_02_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2Start_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv2Start_AntiBravoman_ABM_00_Dialogue_3";
		// Three entries, with the single "right" one in the middle.
		this.scriptTable[ "WaterLv2BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "WaterLv2BossFight_AntiBravoman_ABM_01_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "WaterLv2BossFight_AntiBravoman_WB1_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv2BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "WaterLv2BossFight_AntiBravoman_ABM_03_Dialogue_2";
		// Four entries alternating from "left". The key strings spell "Lv2Bossfight" with a
		// lowercase f, while the group name has "BossFight"; each must be used exactly as written.
		this.scriptTable[ "Lv2BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv2Bossfight_AntiBravoman_ABM_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv2Bossfight_AntiBravoman_PD_02_Dialogue_1";
		((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv2Bossfight_AntiBravoman_ABM_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv2BossFight_AntiBravoman" ])[ 4 ])[ "key" ] = "Lv2Bossfight_AntiBravoman_PD_01_Dialogue_2";
		// Eight "left" entries whose keys alternate between two prefixes.
		this.scriptTable[ "Lv3Start_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv3Start_AntiBravoman_ABM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv3Start_AntiBravoman_ABM_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv3Start_AntiBravoman_BMC_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 4 ])[ "key" ] = "Lv3Start_AntiBravoman_ABM_00_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 5 ])[ "key" ] = "Lv3Start_AntiBravoman_BMC_00_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 6 ])[ "key" ] = "Lv3Start_AntiBravoman_ABM_00_Dialogue_4";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 7 ])[ "key" ] = "Lv3Start_AntiBravoman_BMC_00_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 8 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 8 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3Start_AntiBravoman" ])[ 8 ])[ "key" ] = "Lv3Start_AntiBravoman_ABM_00_Dialogue_5";
		// Four entries alternating from "left". The key strings use the "WaterLv3Bossfight"
		// spelling with a lowercase f, unlike the group name.
		this.scriptTable[ "WaterLv3BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "WaterLv3Bossfight_AntiBravoman_ABM_02_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "WaterLv3Bossfight_AntiBravoman_WB1_03_Dialogue_1";
		((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "WaterLv3Bossfight_AntiBravoman_ABM_03_Dialogue_2";
		((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "WaterLv3BossFight_AntiBravoman" ])[ 4 ])[ "key" ] = "WaterLv3Bossfight_AntiBravoman_WB1_00_Dialogue_2";
		// Seven entries aligned left, right, left, right, left, left, left. Alternation stops
		// after index 4, and the last three entries are all "left".
		this.scriptTable[ "Lv3BossFight_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 1 ])[ "key" ] = "Lv3BossFight_AntiBravoman_ABM_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 2 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 2 ])[ "key" ] = "Lv3BossFight_AntiBravoman_DRB_00_Dialogue_1";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 3 ])[ "key" ] = "Lv3BossFight_AntiBravoman_ABM_03_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 4 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 4 ])[ "key" ] = "Lv3BossFight_AntiBravoman_DRB_01_Dialogue_2";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 5 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 5 ])[ "key" ] = "Lv3BossFight_AntiBravoman_ABM_01_Dialogue_3";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 6 ])[ "key" ] = "Lv3BossFight_AntiBravoman_ABM_02_Dialogue_4";
		((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 7 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv3BossFight_AntiBravoman" ])[ 7 ])[ "key" ] = "Lv3BossFight_AntiBravoman_ABM_00_Dialogue_5";
		// Three "left" ending entries, one per panel. The eleven groups ending in "_AntiBravoman"
		// hold 4+3+3+4+3+3+4+8+4+7+3 = 46 entries.
		this.scriptTable[ "EndingCutscene_AntiBravoman" ] = new Hashtable();
		((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 1 ])[ "key" ] = "EndingCutscene_AntiBravoman_panel1_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 2 ])[ "key" ] = "EndingCutscene_AntiBravoman_panel2_text_1";
		((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 3 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "EndingCutscene_AntiBravoman" ])[ 3 ])[ "key" ] = "EndingCutscene_AntiBravoman_panel3_text_1";
		
		
		// Seven entries strictly alternating from "right", so every odd index from 1 to 7 is
		// "right". This is a separate outer key next to "Lv1BossFight_Bravoman", distinguished
		// only by the "_Alt" suffix. Its keys begin "Lv1BossFightAlt".
		this.scriptTable[ "Lv1BossFight_Bravoman_Alt" ] = new Hashtable();
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 1 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 1 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BJ_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 2 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 2 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 2 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BM_00_dialogue_1";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 3 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 3 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 3 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BJ_02_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 4 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 4 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 4 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BM_02_dialogue_2";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 5 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 5 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 5 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BJ_01_dialogue_3";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 6 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 6 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 6 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BM_03_dialogue_3";
		((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 7 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 7 ])[ "align" ] = "right";
		((Hashtable) ((Hashtable) scriptTable[ "Lv1BossFight_Bravoman_Alt" ])[ 7 ])[ "key" ] = "Lv1BossFightAlt_Bravoman_BJ_03_dialogue_4";
		// Starts eighteen one-entry groups, three per name suffix. In each one, the group name,
		// and the "key" of its only entry, are the same string, and the alignment is "left".
		this.scriptTable[ "PreWaterStage1_Bravoman_BM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_Bravoman_BM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_Bravoman_BM_00_dialogue_1";
		// Same shape for stage 2. The stage digit is part of the group name string, so each stage
		// is a separate outer key.
		this.scriptTable[ "PreWaterStage2_Bravoman_BM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_Bravoman_BM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_Bravoman_BM_00_dialogue_1";
		// Stage 3 of the first trio. After it, that suffix has three groups, one each for stage
		// numbers 1, 2 and 3.
		this.scriptTable[ "PreWaterStage3_Bravoman_BM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_Bravoman_BM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Bravoman_BM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_Bravoman_BM_00_dialogue_1";
		// First of the three groups with this suffix. Its single entry sits under index 1, like
		// all eighteen groups in this run.
		this.scriptTable[ "PreWaterStage1_Bravowoman_BWM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_Bravowoman_BWM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_Bravowoman_BWM_00_dialogue_1";
		// Stage 2 for this suffix. Reading index 2 of this group returns null, since each of these
		// groups holds only index 1.
		this.scriptTable[ "PreWaterStage2_Bravowoman_BWM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_Bravowoman_BWM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_Bravowoman_BWM_00_dialogue_1";
		// Stage 3 for this suffix.
		this.scriptTable[ "PreWaterStage3_Bravowoman_BWM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_Bravowoman_BWM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Bravowoman_BWM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_Bravowoman_BWM_00_dialogue_1";
		// First of the trio with the "BRM" code. Note that these group names use lowercase
		// "_dialogue_", unlike the capitalised form in most "_Braveman" keys above.
		this.scriptTable[ "PreWaterStage1_Braveman_BRM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_Braveman_BRM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_Braveman_BRM_00_dialogue_1";
		// Stage 2 for this trio.
		this.scriptTable[ "PreWaterStage2_Braveman_BRM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_Braveman_BRM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_Braveman_BRM_00_dialogue_1";
		// Stage 3 for this trio.
		this.scriptTable[ "PreWaterStage3_Braveman_BRM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_Braveman_BRM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Braveman_BRM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_Braveman_BRM_00_dialogue_1";
		// First of the trio with the "WH" code; its name also uses lowercase "_dialogue_".
		this.scriptTable[ "PreWaterStage1_WayaHime_WH_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_WayaHime_WH_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_WayaHime_WH_00_dialogue_1";
		// Stage 2 for this trio.
		this.scriptTable[ "PreWaterStage2_WayaHime_WH_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_WayaHime_WH_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_WayaHime_WH_00_dialogue_1";
		// Stage 3 for this trio.
		this.scriptTable[ "PreWaterStage3_WayaHime_WH_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_WayaHime_WH_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_WayaHime_WH_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_WayaHime_WH_00_dialogue_1";
		// First of the trio with the "AM" code.
		this.scriptTable[ "PreWaterStage1_Alphaman_AM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_Alphaman_AM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_Alphaman_AM_00_dialogue_1";
		// Stage 2 for this trio.
		this.scriptTable[ "PreWaterStage2_Alphaman_AM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_Alphaman_AM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_Alphaman_AM_00_dialogue_1";
		// Stage 3 for this trio.
		this.scriptTable[ "PreWaterStage3_Alphaman_AM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_Alphaman_AM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Alphaman_AM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_Alphaman_AM_00_dialogue_1";
		// First of the last trio. It is spelled "Antibravoman" with a lowercase b, unlike the
		// "AntiBravoman" groups above. A lookup using the capital-B spelling returns null here.
		this.scriptTable[ "PreWaterStage1_Antibravoman_ABM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage1_Antibravoman_ABM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage1_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage1_Antibravoman_ABM_00_dialogue_1";
		// Stage 2 for this trio, with the same lowercase-b spelling.
		this.scriptTable[ "PreWaterStage2_Antibravoman_ABM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage2_Antibravoman_ABM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage2_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage2_Antibravoman_ABM_00_dialogue_1";
		// Stage 3, the last group added. That brings the outer table to 122 distinct group names.
		this.scriptTable[ "PreWaterStage3_Antibravoman_ABM_00_dialogue_1" ] = new Hashtable();
		((Hashtable) scriptTable[ "PreWaterStage3_Antibravoman_ABM_00_dialogue_1" ])[ 1 ] = new Hashtable();
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "align" ] = "left";
		((Hashtable) ((Hashtable) scriptTable[ "PreWaterStage3_Antibravoman_ABM_00_dialogue_1" ])[ 1 ])[ "key" ] = "PreWaterStage3_Antibravoman_ABM_00_dialogue_1";
		
		
		// Replaces the outer table with a new Hashtable built from its current key/value pairs, so
		// all 122 groups carry over. The copy is shallow: the group and entry tables are the same
		// objects, not clones. This is the last step, so any group added after this line would go
		// into the new table.
		scriptTable = new Hashtable( scriptTable );
	}
}
