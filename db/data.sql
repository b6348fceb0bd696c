-- Sample data of UID02201A: masters, items, two users (ADMIN with every right, GUEST with ACCESS alone) and the screen's set-up.

INSERT INTO ITEMTPM VALUES ('PT', 'Part'), ('FG', 'Finished good'), ('RM', 'Raw material');
INSERT INTO CLASSTM VALUES ('BOLT', 'Bolts and nuts'), ('SHEET', 'Sheet metal'), ('MISC', 'Miscellaneous');
INSERT INTO UOMTBLM VALUES ('PCS', 'Pieces'), ('KG', 'Kilogram'), ('SET', 'Set');
INSERT INTO CATRTBM VALUES ('FAST', 'Fasteners', 'BOLT', 'B', 'PCS', 'EA'), ('PLATE', 'Plates', 'SHEET', 'M', 'KG', 'KG');
INSERT INTO PROJTBM VALUES ('P-100', 'Conveyor line');

INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_ABBR_NAME, ITEM_TP_CODE, CAT_CODE, CLASS_CODE, UOM_ENG, UOM_CODE, MBC_CODE, STATUS_CODE,
	ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
	('A1001', 'Hex bolt M8', 'Hex bolt M8', 'PT', 'FAST', 'BOLT', 'EA', 'PCS', 'B', 'ACTIVE', '2026-01-05 09:00', 'ADMIN', 'HQ', 10),
	('A1002', 'Hex nut M8', 'Hex nut M8', 'PT', 'FAST', 'BOLT', 'EA', 'PCS', 'B', 'ACTIVE', '2026-01-05 09:10', 'ADMIN', 'HQ', 10),
	('A1003', 'Flat washer M8', 'Flat washer', 'PT', 'FAST', 'BOLT', 'EA', 'PCS', 'B', 'ACTIVE', '2026-01-06 10:00', 'ADMIN', 'HQ', 10),
	('B2001', 'Steel plate 3mm', 'Steel plate', 'RM', 'PLATE', 'SHEET', 'KG', 'KG', 'M', 'ACTIVE', '2026-02-01 08:30', 'ADMIN', 'HQ', 10),
	('Z9001', 'Prototype housing', 'Prototype', 'FG', 'PLATE', 'SHEET', 'KG', 'SET', 'M', 'HOLD', '2026-03-01 08:00', 'ADMIN', 'RD', 90);

INSERT INTO ZZDOCSRIGHT VALUES ('UID02201A', 'ADMIN', 'ACCESS'), ('UID02201A', 'ADMIN', 'ADDNEW'), ('UID02201A', 'ADMIN', 'UPDATE'),
	('UID02201A', 'ADMIN', 'DELETE'), ('UID02201A', 'ADMIN', 'SECURITY_CODE'), ('UID02201A', 'GUEST', 'ACCESS');
INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_CODE2, SECURITY_RIGHT) VALUES ('ADMIN', 'PARTBLM', 'HQ', 'ENG', 50);

INSERT INTO ZZDEFAULT VALUES ('UID02201A', 'ITEM_TP_CODE', 'PT'), ('UID02201A', 'STATUS_CODE', 'ACTIVE');
INSERT INTO ZZOPTION VALUES ('OPT_MBC_CLASS', 'M', 'Make', 1), ('OPT_MBC_CLASS', 'B', 'Buy', 2), ('OPT_MBC_CLASS', 'C', 'Consigned', 3);
INSERT INTO ZZDEPEND VALUES ('UID02201A', 'Txt_PARTBLM_CAT_CODE', 'Txt_PARTBLM_CLASS_CODE'), ('UID02201A', 'Txt_PARTBLM_CAT_CODE', 'Txt_PARTBLM_MBC_CODE'),
	('UID02201A', 'Txt_PARTBLM_CAT_CODE', 'Txt_PARTBLM_UOM_CODE'), ('UID02201A', 'Txt_PARTBLM_CAT_CODE', 'Txt_PARTBLM_UOM_ENG');
INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, CDF_LENGTH, STATUS_CODE, ORDINAL)
	VALUES ('UID02201A', 'COLOR', 'C', 'Colour', 12, 'ADDNEW,UPDATE', 122000);
INSERT INTO ZZUSQL VALUES ('QID02201A', 'PARTBLM', 'PARTBLM.ITEM_NO;PARTBLM.ITEM_NAME01;PARTBLM.ITEM_TP_CODE;PARTBLM.CAT_CODE;PARTBLM.CLASS_CODE;PARTBLM.UOM_CODE;PARTBLM.STATUS_CODE');

INSERT INTO ZZBTNS (BTNS_CODE, BTN_CODE, BTN_CLASS_CODE, CAPTION, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS, NEED_DATA, ORDINAL) VALUES
	('BASIC', 'FIRST', 'BASIC', 'First', 'RETRIEVE;FIRST', 'VIEW', 'VIEW', false, 10),
	('BASIC', 'PREV', 'BASIC', 'Prev', 'RETRIEVE;PREV', 'VIEW', 'VIEW', false, 20),
	('BASIC', 'NEXT', 'BASIC', 'Next', 'RETRIEVE;NEXT', 'VIEW', 'VIEW', false, 30),
	('BASIC', 'LAST', 'BASIC', 'Last', 'RETRIEVE;LAST', 'VIEW', 'VIEW', false, 40),
	('BASIC', 'NEW', 'BASIC', 'New', 'DEFAULT', 'ADDNEW', 'VIEW', false, 50),
	('BASIC', 'EDIT', 'BASIC', 'Edit', 'RETRIEVE', 'UPDATE', 'VIEW', true, 60),
	('BASIC', 'SAVE_ADDNEW', 'BASIC', 'Save', 'ADDNEW', 'VIEW', 'ADDNEW', false, 70),
	('BASIC', 'SAVE_UPDATE', 'BASIC', 'Save', 'UPDATE', 'VIEW', 'UPDATE', false, 71),
	('BASIC', 'DELETE', 'BASIC', 'Delete', 'DELETE', 'VIEW', 'VIEW', true, 80),
	('BASIC', 'CANCEL', 'BASIC', 'Cancel', 'RETRIEVE;CANCEL', 'VIEW', 'ADDNEW,UPDATE', false, 90),
	('UID02201A_FUNS', 'RECHECK', 'FUNS', 'Recheck', 'USERDEF;FUNS;RECHECK', 'VIEW', 'VIEW', false, 10);

INSERT INTO ZZCAPTION VALUES
	('UID02201A', 'lbl_UID02201A', 'Item master'), ('UID02201A', 'lbl_ZZLOOKUP', 'Lookup'),
	('UID02201A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
	('UID02201A', 'lbl_ITEM_NO', 'Item No.'), ('UID02201A', 'lbl_ITEM_NAME01', 'Item name'),
	('UID02201A', 'lbl_ITEM_NAME05', 'Local name'), ('UID02201A', 'lbl_ITEM_NAME02', 'Specification'),
	('UID02201A', 'lbl_ITEM_ABBR_NAME', 'Short name'), ('UID02201A', 'lbl_ITEM_TP_CODE', 'Item type'),
	('UID02201A', 'lbl_CAT_CODE', 'Category'), ('UID02201A', 'lbl_CLASS_CODE', 'Class'),
	('UID02201A', 'lbl_UOM_ENG', 'UOM (English)'), ('UID02201A', 'lbl_UOM_CODE', 'UOM'),
	('UID02201A', 'lbl_ITEM_ALIAS_NAME', 'Alias'), ('UID02201A', 'lbl_MBC_CODE', 'Make or buy'),
	('UID02201A', 'lbl_ITEM_DRWG_NO', 'Drawing No.'), ('UID02201A', 'lbl_PHANTOM_BIT', 'Phantom'),
	('UID02201A', 'lbl_PROJ_NO', 'Project'), ('UID02201A', 'lbl_STATUS_CODE', 'Status'),
	('UID02201A', 'lbl_ITEM_RMKS', 'Remarks'),
	('UID02201A', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02201A', 'lbl_USECURITY_CODE2', 'Security code 2'),
	('UID02201A', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02201A', 'lbl_USECURITY_CODE4', 'Security code 4'),
	('UID02201A', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02201A', 'lbl_USECURITY_CODE6', 'Security code 6'),
	('UID02201A', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02201A', 'lbl_USTAGE_CODE', 'Stage'),
	('UID02201A', 'lbl_UZADD_DATE', 'Added on'), ('UID02201A', 'lbl_UZADD_USER', 'Added by'),
	('UID02201A', 'lbl_UZCHG_DATE', 'Changed on'), ('UID02201A', 'lbl_UZCHG_USER', 'Changed by'),
	('UID02201A', 'lbl_UXDIR_CODE', 'Folder'), ('UID02201A', 'lbl_XUID_CODE', 'Screen'),
	('UID02201A', 'DataMiss', 'is required'), ('UID02201A', 'DataNotFd', 'was not found'),
	('UID02201A', 'DataExist', 'already exists'), ('UID02201A', 'DataEOF', 'is the last one'),
	('UID02201A', 'DataBOF', 'is the first one'), ('UID02201A', 'DataBlank', 'has no data'),
	('UID02201A', 'NotAccessRight', 'may not be opened by you'), ('UID02201A', 'NotAddnewRight', 'may not be added to by you'),
	('UID02201A', 'NotUpdateRight', 'may not be changed by you'), ('UID02201A', 'NotDeleteRight', 'may not be deleted from by you');
