-- 基本情報DB: 共通オプションの行 (基本情報DB・マスタDBの物理名; ReadComOptionList は E010_ShiageList.sql)
INSERT INTO MST_COM_OPTION (COM_KIHON_INF_DB, COM_MEISHO_MST_DB, COM_SHIAGE_LIST_DB)
VALUES ('ＦＮ基本情報', 'F100_名称マスタ基本', 'F100_仕上リスト基本');
