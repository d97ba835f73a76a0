-- 物件DB: 部位名称マスタ (UdtMstBuiNmInf)
CREATE TABLE MST_BUI_NM (
    BUI_CD_KBN INT,
    BUI_NM VARCHAR(255),
    BUI_CD INT
);
