-- 物件DB: 部位別資料コメント (UdtBuiShiryoComInf)
CREATE TABLE BUI_SHIRYO_COM (
    BUI_CD_KBN INT,
    COM VARCHAR(255),
    GYO_NO INT
);
