alter table T_Fpkj026 add column pdf_item_key text;
