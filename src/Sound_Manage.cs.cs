/*
 * Shows a station board and plays station sounds. Start finds UI objects by name, fills a table of
 * stations and sets index 1, and the left and right buttons then move that index around a loop.
 * Each move calls station_update, which writes the current and neighbouring names to Text
 * components and stores the current kanji name. That name and the chosen side build the Resources
 * paths for the melody and door clips, all played on the first AudioSource of so_info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sound_Manage : MonoBehaviour
{

	private GameObject name_k_main;
	private GameObject name_h_main;
	private GameObject name_e_main;
	private GameObject name_k_left;
	private GameObject name_k_right;
	private GameObject Canvas_board;

	/// <summary>
	/// Keys are the index as a decimal string; each value is "kanji,kana,romaji", split on commas
	/// into three parts.
	/// </summary>
	private Dictionary<string,string> dict = new Dictionary<string, string> ();
	/// <summary>
	/// Kept between 1 and 29 so both neighbours, index minus one and plus one, have entries.
	/// </summary>
	private int now_index_num;

	private string side;
	private string side_head;
	private bool infos;
	private string cur_station;

	/* ユーザーインターフェースのパーツ */
	private GameObject B_R;
	private GameObject B_L;
	private GameObject bu_uchi;
	private GameObject bu_soto;
	private GameObject so_alert;
	private GameObject so_sound;
	private GameObject so_door;
	private GameObject so_info;



	// Use this for initialization
	void Start () {
		B_R = GameObject.Find ("B_R");
		B_L = GameObject.Find ("B_L");
		bu_uchi = GameObject.Find ("bu_uchi");
		bu_soto = GameObject.Find ("bu_soto");
		so_alert = GameObject.Find ("so_alert");
		so_sound = GameObject.Find ("so_sound");
		so_door = GameObject.Find ("so_door");
		so_info = GameObject.Find ("so_info");

		name_k_main = GameObject.Find ("name_k_main");
		name_h_main = GameObject.Find ("name_h_main");
		name_e_main = GameObject.Find ("name_e_main");
		name_k_left = GameObject.Find ("name_k_left");
		name_k_right = GameObject.Find ("name_k_right");

		bu_uchi = GameObject.Find ("bu_uchi");
		bu_soto = GameObject.Find ("bu_soto");
		so_alert = GameObject.Find ("so_alert");
		so_sound = GameObject.Find ("so_sound");
		so_door = GameObject.Find ("so_door");
		so_info = GameObject.Find ("so_info");

		Canvas_board = GameObject.Find ("Canvas_board");

		//駅名追加
		dict["0"] = "品川,しながわ,Shinagawa";
		dict["1"] = "大崎,おおさき,Ōsaki";
		dict["2"] = "五反田,ごたんだ,Gotanda";
		dict["3"] = "目黒,めぐろ,Meguro";
		dict["4"] = "恵比寿,えびす,Ebisu";
		dict["5"] = "渋谷,しぶや,Shibuya";
		dict["6"] = "原宿,はらじゅく,Harajuku";
		dict["7"] = "代々木,よよぎ,Yoyogi";
		dict["8"] = "新宿,しんじゅく,Shinjuku";
		dict["9"] = "新大久保,しんおおくぼ,Shin-Ōkubo";
		dict["10"] = "高田馬場,たかだのばば,Takadanobaba";
		dict["11"] = "目白,めじろ,Mejiro";
		dict["12"] = "池袋,いけぶくろ,Ikebukuro";
		dict["13"] = "大塚,おおつか,Ōtsuka";
		dict["14"] = "巣鴨,すがも,Sugamo";
		dict["15"] = "駒込,こまごめ,Komagome";
		dict["16"] = "田端,たばた,Tabata";
		dict["17"] = "西日暮里,にしにっぽり,Nishi-Nippori";
		dict["18"] = "日暮里,にっぽり,Nippori";
		dict["19"] = "鶯谷,うぐいすだに,Uguisudani";
		dict["20"] = "上野,うえの,Ueno";
		dict["21"] = "御徒町,おかちまち,Okachimachi";
		dict["22"] = "秋葉原,あきはばら,Akihabara";
		dict["23"] = "神田,かんだ,Kanda";
		dict["24"] = "東京,とうきょう,Tokyo";
		dict["25"] = "有楽町,ゆうらくちょう,Yūrakuchō";
		dict["26"] = "新橋,しんばし,Shimbashi";
		dict["27"] = "浜松町,はままつちょう,Hamamatsuchō";
		dict["28"] = "田町,たまち,Tamachi";
		// Entries 29 and 30 repeat 0 and 1 so the loop closes: at index 29 the right neighbour is
		// entry 30, Ōsaki, and at index 1 the left one is entry 0, Shinagawa.
		dict["29"] = "品川,しながわ,Shinagawa";
		dict["30"] = "大崎,おおさき,Ōsaki";

		//初期値を明示
		now_index_num = 1;

		// Must come after the Find calls because it uses bu_uchi and bu_soto; it also sets the
		// side used in clip paths.
		push_uchi ();
		infos = true;
		// Needs the table and the name objects in place; at index 1 it shows Ōsaki between
		// Shinagawa and Gotanda.
		station_update ();
	}

	//UI表示updata
	public void station_update(){

		string[] cur = dict [now_index_num.ToString ()].Split (new char[]{ ',' });
		string[] left = dict [(now_index_num - 1).ToString()].Split (new char[]{ ',' });
		string[] right = dict [(now_index_num +1).ToString()].Split (new char[]{ ',' });

		name_k_main.GetComponent<Text>().text = check_string(cur[0]);
		name_h_main.GetComponent<Text>().text = check_string(cur[1]);
		name_e_main.GetComponent<Text>().text = check_string(cur[2]);

		name_k_left.GetComponent<Text>().text = check_string(left[0]);
		name_k_right.GetComponent<Text>().text = check_string(right[0]);

		cur_station = cur [0];
	}

	/// <summary>
	/// Inserts a space between the two characters of a two-character name, so "品川" becomes "品 川"; a
	/// name of any other length is returned unchanged.
	/// </summary>
	public string check_string(string val){
		Debug.Log (val.Length);
		if (val.Length == 2) {
			string res = val.Substring(0,1) + " " + val.Substring(1,1);
			return res;
		} else {
			return val;
		}
	}

	//------------------------------------------------
	//音源選択--------------------------------------
	//------------------------------------------------

	public void push_uchi(){
		// side picks the folder and side_head the file prefix, giving paths such as
		// Audio/Melody/uchi/u_<name>_m.
		this.side = "uchi";
		this.side_head = "u";
		this.bu_uchi.GetComponent<Button>().interactable = false;
		this.bu_soto.GetComponent<Button>().interactable = true;
	}
	public void push_soto(){
		this.side = "soto";
		this.side_head = "s";
		this.bu_uchi.GetComponent<Button>().interactable = true;
		this.bu_soto.GetComponent<Button>().interactable = false;
	}

	//------------------------------------------------
	//音源再生-------------------------------------
	//------------------------------------------------

	public void push_alert(){
		AudioSource[] objs =  so_alert.GetComponents<AudioSource> ();
		AudioSource so = objs [0];
		so.Play ();
	}

	public void push_sound(){
		// The path comes from side, side_head and cur_station, e.g. Audio/Melody/soto/s_渋谷_m for
		// Shibuya on the soto side.
		AudioClip SE =  (AudioClip)Resources.Load("Audio/Melody/"+side+ "/"+side_head+"_"+cur_station+"_m");
		AudioSource[] objs =  so_info.GetComponents<AudioSource> ();
		AudioSource so = objs [0];
		so.clip = SE;
		so.Play ();
	}

	public void push_door(){
		// Same path as push_sound but with suffix _n; it plays on the same so_info source, so it
		// replaces whatever clip was playing there.
		AudioClip SE =  (AudioClip)Resources.Load("Audio/Melody/"+side+ "/"+side_head+"_"+cur_station+"_n");
		AudioSource[] objs =  so_info.GetComponents<AudioSource> ();
		AudioSource so = objs [0];
		so.clip = SE;
		so.Play ();
	}

	public void push_info(){
		AudioClip SE;
		// Alternates between two clips on each press; because Start sets infos to true, the first
		// press plays c_seiretsu.
		if (this.infos) {
			this.infos = false;
			SE = (AudioClip)Resources.Load ("Audio/Melody/c_seiretsu");
		} else {
			this.infos = true;
			SE = (AudioClip)Resources.Load ("Audio/Melody/c_kinen");
		}
		AudioSource[] objs =  so_info.GetComponents<AudioSource> ();
		AudioSource so = objs [0];
		so.clip = SE;
		so.Play ();
	}

	//------------------------------------------------
	//画面Update-------------------------------------
	//------------------------------------------------

	public void push_right(){
		Debug.Log ("tes");
		// Wraps from 29 back to 1, keeping the index inside the range station_update can read.
		if (now_index_num == 29) {
			now_index_num = 1;
		} else {
			now_index_num++;
		}

		station_update ();
	}
	public void push_left(){
		Debug.Log ("tes");
		if (now_index_num == 1) {
			now_index_num = 29;
		} else {
			now_index_num--;
		}

		station_update ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
